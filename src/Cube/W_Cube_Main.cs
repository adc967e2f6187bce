/*
 * Serves as the main window of the reporting program. Construction posts the ma6 code from
 * system.ini to a remote service and reads the database address, name, user and password from its
 * JSON reply. It turns these into a SQL Server connection string and stores that, with the report
 * template folder, in AppServices.dic. It then makes sure the working tables exist. If the reply
 * code is not "200", construction stops after a message box and this constructor does not touch
 * AppServices.dic. On load, the window fills its status bar and title from system.ini and decides
 * which top-level menus are visible. The menu handlers open product, sales, wholesale and analysis
 * windows modally, and two helper handlers write query rows to text files through Log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Security;
using pos.Cube.AnalysisReport;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using pos.Cube.AnalysisReport.JCX;
using pos.Cube.AnalysisReport.JCX_BM;
using pos.Cube.Dao;
using pos.Cube.Dangan;
using pos.Cube.PiFa;
using pos.Cube.XiaoShou;

namespace pos.Cube
{
    public partial class W_Cube_Main : Form
    {
        /// <summary>
        /// Does all remote and database setup during construction, so any later window that reads
        /// AppServices.dic depends on this form having been built first.
        /// </summary>
        public W_Cube_Main()
        {
            // Menus and controls are created first, so the early return below still leaves a
            // complete window on screen.
            InitializeComponent();
            tools tls = new tools();
            // The ma6 value under the server section of system.ini identifies the organisation. It
            // is sent as sixCode and is read again later for logging and for menu visibility.
            string sixcode = tls.ReadValue("server", "ma6", "system.ini");
            string url = "https://org-api.example:8110/api/app/getOrgInfo";
            // The JSON body is built by string concatenation, so a ma6 value holding a quote or
            // backslash would change the request body.
            String postcs = "{\"sixCode\":\"" + sixcode + "\"}";
            String accesstoken = "YOUR_ACCESS_TOKEN";
            // The reply is parsed as a JObject. It must contain code, and on success a body object
            // with dataBaseAddress, dataBaseName, username and passwordRel. Indexing a missing key
            // returns null, and the ToString call on it then throws out of the constructor.
            String jsonMsg = tls.jqPostDataToUrl(postcs, url, accesstoken);
            JObject jo = (JObject)JsonConvert.DeserializeObject(jsonMsg);
            // Success is the string "200" compared against the code token's text, so a numeric 200
            // and a string "200" both pass.
            if (!"200".Equals(jo["code"].ToString()))
            {
                // Returning here skips the connection string, the report folder and the table
                // setup. Any window opened afterwards finds no DbConnection entry from this run.
                MessageBox.Show("接口返回错误：" + jo["message"].ToString());
                return;
            }
            // Clearing first removes entries from an earlier construction, so the two Add calls
            // below start from an empty set.
            AppServices.dic.Clear();
            string constring = "Server={0};DataBase={1}; User ID={2};Pwd={3};max pool size=512";
            // SQL Server separates host and port with a comma, not a colon. For example, an
            // address "dbhost:1433" becomes "Server=dbhost,1433". The max pool size of 512 raises
            // the SqlClient pooling limit above its default of 100.
            string connectstr = string.Format(constring, jo["body"]["dataBaseAddress"].ToString().Replace(":", ","),
                                              jo["body"]["dataBaseName"].ToString(),
                                              jo["body"]["username"].ToString(),
                                              jo["body"]["passwordRel"].ToString());
            // The key "DbConnection" is how the rest of the program finds this connection string
            // in the shared dictionary.
            AppServices.dic.Add("DbConnection", connectstr);

            //报表模板目录
            string ReportPath = string.Format(@"{0}/报表文件", Directory.GetCurrentDirectory());
            Console.WriteLine(ReportPath);
            // Creates the report template folder under the current working directory if it is
            // absent. The folder therefore moves if the program is started from a different
            // directory.
            if (!System.IO.Directory.Exists(ReportPath))
            {
                System.IO.Directory.CreateDirectory(ReportPath);
            }
            // Stored under "ReportPath" so that report windows can locate their template files.
            AppServices.dic.Add("ReportPath", ReportPath);
            try
            {
                StringBuilder sb = new StringBuilder();

                // Sends one batch of fifteen IF NOT EXISTS / CREATE TABLE statements, so running
                // it again on each start is harmless. An existing table is never altered, which
                // means a changed column list here does not reach databases that already have that
                // table. Every table carries an sjc column. The KSM tables repeat the others with
                // extra 版型 and 尺码 columns and are keyed by 款号颜色号版型号尺码号 instead of 款号颜色号. The CG
                // and XS detail tables store quantities as VARCHAR(50), while the KC tables use
                // INT.
                sb.Append(@" 
                            IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_HZ]') AND type IN (N'U'))
 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_HZ](
	                            [sjc] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [款名] [VARCHAR](200) NULL,
	                            [颜色号] [VARCHAR](20) NULL,
	                            [颜色名] [VARCHAR](20) NULL,
	                            [类别号] [VARCHAR](50) NULL,
	                            [类别名] [VARCHAR](100) NULL,
	                            [品牌号] [VARCHAR](50) NULL,
	                            [品牌名] [VARCHAR](50) NULL,
	                            [单价] [DECIMAL](18, 2) NULL,
	                            [季节] [VARCHAR](20) NULL,
	                            [波段] [VARCHAR](50) NULL,
	                            [备注] [VARCHAR](500) NULL,
	                            [实际到货] [INT] NULL,
	                            [上市日期] [DATE] NULL,
	                            [上市天数] [INT] NULL,
	                            [到货量] [INT] NULL,
	                            [可流转天数] [INT] NULL,
	                            [店铺库存] [INT] NULL,
	                            [分仓库存] [INT] NULL,
	                            [合计库存] [INT] NULL,
	                            [累计销售数量] [INT] NULL,
	                            [时间段内销售数量] [INT] NULL,
	                            [数量排行] [INT] NULL,
	                            [售罄率] [DECIMAL](18, 2) NULL,
	                            [售罄率排行] [INT] NULL
                            ) ON [PRIMARY]

                            ;

                            IF  NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX]') AND type IN (N'U')) 

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX](
	                            [sjc] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](20) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [部门编号] [VARCHAR](20) NULL,
	                            [部门名称] [VARCHAR](50) NULL,
	                            [款号颜色号] [VARCHAR](50) NULL,
	                            [入库数量] [INT] NULL,
	                            [时间段入库数量] [INT] NULL,
	                            [累计销售] [INT] NULL,
	                            [时间段销售] [INT] NULL,
	                            [库存] [INT] NULL,
	                            [B库存] [INT] NULL,
	                            [K库存] [INT] NULL
                            ) ON [PRIMARY]

                            ;
 
                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX_CG]') AND type IN (N'U'))
 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX_CG](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [入库数量] [VARCHAR](50) NULL,
	                            [款号颜色号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;

                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX_CG_TIME]') AND type IN (N'U'))
 

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX_CG_TIME](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [入库数量] [VARCHAR](50) NULL,
	                            [款号颜色号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;
                            IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX_KC]') AND type IN (N'U')) 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX_KC](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门类型] [VARCHAR](1) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [库存数量] [INT] NULL,
	                            [款号颜色号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]
                            ;
                            IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX_XS]') AND type IN (N'U'))

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX_XS](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [销售数量] [VARCHAR](50) NULL,
	                            [款号颜色号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;

                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_MX_XS_TIME]') AND type IN (N'U'))


                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_MX_XS_TIME](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [销售数量] [VARCHAR](50) NULL,
	                            [款号颜色号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;

                            IF NOT   EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_SPKH]') AND type IN (N'U'))
 
                            CREATE TABLE [dbo].[I_CUBE_SPKH](
	                            [sjc] [VARCHAR](50) NULL,
	                            [spkh] [VARCHAR](50) NULL
                            ) ON [PRIMARY]
                           ;                           


                           IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_HZ]') AND type IN (N'U'))
 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_HZ](
	                            [sjc] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [款名] [VARCHAR](200) NULL,
	                            [颜色号] [VARCHAR](20) NULL,
	                            [颜色名] [VARCHAR](20) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [类别号] [VARCHAR](50) NULL,
	                            [类别名] [VARCHAR](100) NULL,
	                            [品牌号] [VARCHAR](50) NULL,
	                            [品牌名] [VARCHAR](50) NULL,
	                            [单价] [DECIMAL](18, 2) NULL,
	                            [季节] [VARCHAR](20) NULL,
	                            [波段] [VARCHAR](50) NULL,
	                            [备注] [VARCHAR](500) NULL,
	                            [实际到货] [INT] NULL,
	                            [上市日期] [DATE] NULL,
	                            [上市天数] [INT] NULL,
	                            [到货量] [INT] NULL,
	                            [可流转天数] [INT] NULL,
	                            [店铺库存] [INT] NULL,
	                            [分仓库存] [INT] NULL,
	                            [合计库存] [INT] NULL,
	                            [累计销售数量] [INT] NULL,
	                            [时间段内销售数量] [INT] NULL,
	                            [数量排行] [INT] NULL,
	                            [售罄率] [DECIMAL](18, 2) NULL,
	                            [售罄率排行] [INT] NULL
                            ) ON [PRIMARY]

                            ;

                            IF  NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX]') AND type IN (N'U')) 

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX](
	                            [sjc] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](20) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [部门编号] [VARCHAR](20) NULL,
	                            [部门名称] [VARCHAR](50) NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL,
	                            [入库数量] [INT] NULL,
	                            [时间段入库数量] [INT] NULL,
	                            [累计销售] [INT] NULL,
	                            [时间段销售] [INT] NULL,
	                            [库存] [INT] NULL,
	                            [B库存] [INT] NULL,
	                            [K库存] [INT] NULL
                            ) ON [PRIMARY]

                            ;
 
                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX_CG]') AND type IN (N'U'))
 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX_CG](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [入库数量] [VARCHAR](50) NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;

                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX_CG_TIME]') AND type IN (N'U'))
 

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX_CG_TIME](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [入库数量] [VARCHAR](50) NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;
                            IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX_KC]') AND type IN (N'U')) 
                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX_KC](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门类型] [VARCHAR](1) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [库存数量] [INT] NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]
                            ;
                            IF NOT  EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX_XS]') AND type IN (N'U'))

                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX_XS](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [销售数量] [VARCHAR](50) NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;

                            IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[I_CUBE_JXC_BMJC_KSM_MX_XS_TIME]') AND type IN (N'U'))


                            CREATE TABLE [dbo].[I_CUBE_JXC_BMJC_KSM_MX_XS_TIME](
	                            [sjc] [VARCHAR](50) NULL,
	                            [部门号] [VARCHAR](50) NULL,
	                            [款号] [VARCHAR](50) NULL,
	                            [颜色号] [VARCHAR](50) NULL,
	                            [颜色名] [VARCHAR](50) NULL,
	                            [版型号] [VARCHAR](50) NULL,
	                            [版型名] [VARCHAR](50) NULL,
	                            [尺码号] [VARCHAR](50) NULL,
	                            [尺码名] [VARCHAR](50) NULL,
	                            [销售数量] [VARCHAR](50) NULL,
	                            [款号颜色号版型号尺码号] [VARCHAR](50) NULL
                            ) ON [PRIMARY]

                            ;
                            ");

                // The whole DDL batch runs through a single ExecuteNonQuery call, so a failure in
                // any statement reaches the catch below.
                SqlCommand sqlCommand = AppServices.GetCommand(sb.ToString());
                sqlCommand.ExecuteNonQuery();
   

                // The empty second argument fills index 1, which the format string never uses. {0}
                // is the ma6 code, read again from system.ini, and {2} is the full SQL text.
                tools.WriteLog(String.Format("企业：{0} =============升级SQL=========, SQL:{2}", tls.ReadValue("server", "ma6", "system.ini"), "", sb.ToString()));
            }
            catch (Exception E)
        {
            // Only the exception message is logged. The constructor then finishes normally and the
            // window opens even when the tables could not be created.
            tools.WriteLog(String.Format("企业：{0} ============升级SQL出错了==== :{2}",tls.ReadValue("server","ma6", "system.ini"),"",E.Message));
        }

        finally
            {
              
            }
        }

        /// <summary>
        /// This handler is not wired to any control in the designer code, and its body is empty.
        /// </summary>
        private void Btn_Spxx_Click(object sender, EventArgs e)
        {
          

        }

        /// <summary>
        /// ShowDialog blocks until the product window closes. The instance is not disposed here.
        /// </summary>
        private void 商品档案ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new W_Spda_Main().ShowDialog();
        }

        /// <summary>
        /// Wired to the department menu item, but because its body is empty the click does nothing.
        /// </summary>
        private void 部门档案ToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Runs after the constructor, including after its early return. The menu visibility set
        /// here therefore applies even when database setup was skipped.
        /// </summary>
        private void W_Cube_Main_Load(object sender, EventArgs e)
        {
            tools tls = new tools();
            // gdwmc and the version of the executing assembly are shown in the status bar. The
            // server url from system.ini goes into the window title.
            string gdwmc = tls.ReadValue("server", "gdwmc", "system.ini");
            String version=System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() ;
            String url = tls.ReadValue("server", "url", "system.ini");
            toolStripStatusLabel1.Text = " 企业名称： " + gdwmc + " ;  软件版本号：" + version;
            this.Text ="A8 Cube 报表系统    区域服务器："+url;
            // Every top-level menu is made visible first, so the branch below only has to hide
            // menus. 退出ToolStripMenuItem is never touched here and stays visible.
            V1基础信息.Visible = true;
            V2商品信息.Visible = true;
            V3销售业务.Visible = true;
            V4批发业务.Visible = true;
            V5库存业务.Visible = true;
            V6采购业务.Visible = true;
            V7分析报表.Visible = true;
            string ma6 = tls.ReadValue("server", "ma6", "system.ini");
            // Both sides are lowercased, so a ma6 value matching this fixed code in any letter
            // case leaves only V2商品信息 visible. A null ma6 would throw at ToLower.
            if ("r8hvu".ToLower().Equals(ma6.ToLower()))
            {
                V1基础信息.Visible = false;
                V2商品信息.Visible = true;
                V3销售业务.Visible = false;
                V4批发业务.Visible = false;
                V5库存业务.Visible = false;
                V6采购业务.Visible = false;
                V7分析报表.Visible = false;
            }
        }

      

        /// <summary>
        /// The using block disposes the sales window once ShowDialog returns. Activate then runs on
        /// a form that is already closed.
        /// </summary>
        private void 销售数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (W_XiaoShou_Main f = new W_XiaoShou_Main())
            {
                f.ShowDialog();
                f.Activate();
            }
        }


        /// <summary>
        /// Wired to the Click of the top-level V3销售业务 menu. Since it is empty, that click only
        /// opens the dropdown.
        /// </summary>
        private void 零售ToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }

      

        /// <summary>
        /// Like the other button handlers below, it has no button wired to it in the designer code.
        /// ShowDialog returns only after the sales window is closed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            new W_XiaoShou_Main().ShowDialog();
            new W_XiaoShou_Main().Activate();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
           
        }

        private void button3_Click(object sender, EventArgs e)
        {
            new W_XiaoShou_Main().ShowDialog();
            new W_XiaoShou_Main().Activate();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            new W_XiaoShou_Main().ShowDialog();
            new W_XiaoShou_Main().Activate();
        }

        /// <summary>
        /// Opens the wholesale window modally. The instance is not disposed here.
        /// </summary>
        private void 批发数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
              new W_PiFa_Main().ShowDialog();
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The window closes only if the user answers Yes. Yes is also the default button, so
            // pressing Enter confirms.
            if (MessageBox.Show("确定退出系统吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Exports each row of table zwl05 to its own text file, numbered from 1 in sort order.
        /// </summary>
        private void 仲总测试ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The columns are rotated: f2 to f9 come back as f1 to f8, and the original f1 comes
            // last as f9. Rows are ordered by f1 cast to int, so any non-numeric f1 makes the
            // query fail.
            DataTable dataTable = AppServices.QueryRDataTable("select f2 f1,f3 f2,f4 f3,f5 f4,f6 f5,f7 f6,f8 f7,f9 f8,f1 f9 from zwl05 order by cast(f1 as int)", "sheet1");

            // i runs from 1 so that it can serve as the file number. The row itself is read at
            // index i - 1.
            for (int i = 1; i <= dataTable.Rows.Count; i++)
            {
                // Only indices 0 to 7 are written, which are the original f2 to f9. The original
                // f1, at index 8, serves only for ordering. Backticks are removed from each value.
                // For example, the first sorted row becomes one comma-joined line in 1.txt.
                Log(string.Format("c:/AAA/{0}.txt", i.ToString()), dataTable.Rows[i - 1][0].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][1].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][2].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][3].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][4].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][5].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][6].ToString().Replace("`", "") + "," +
                                                                  dataTable.Rows[i - 1][7].ToString().Replace("`", ""));
                
            }

        }
        /// <summary>
        /// Appends one line to the named file, creating the file if missing. Because it is static,
        /// it can be called without a form instance.
        /// </summary>
        public static void Log(string fileName, string txt)
        {
            // The second argument true opens the file in append mode, so each run adds lines
            // rather than replacing them. The folder must already exist. The using block closes
            // the file after every call.
            using (System.IO.StreamWriter file =
                new System.IO.StreamWriter(fileName, true))
            {
                file.WriteLine(txt);
            }
        }

        /// <summary>
        /// Writes only the first two columns of each row, comma-joined, to one file per row. Files
        /// are numbered from 1 in the same way as the handler above.
        /// </summary>
        private void 仲总测试EXCELToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataTable dataTable = AppServices.QueryRDataTable("select top * from zwl01", "sheet1");

            for (int i = 1; i <= dataTable.Rows.Count; i++)
            {
                Log(string.Format("c:/AAA/{0}.txt", i.ToString()), dataTable.Rows[i - 1][0].ToString() + "," + dataTable.Rows[i - 1][1].ToString());

            }

        }

        /// <summary>
        /// Opens the shop category stock and sales share window modally. This menu item carries the
        /// Tag "20", which matches the W_20_Main class it opens.
        /// </summary>
        private void 店铺品类库存销售占比分析表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new W_20_Main().ShowDialog();
            new W_20_Main().Activate();
        }

        /// <summary>
        /// Opens the product purchase, sales and stock window modally. Its menu item carries the
        /// Tag "21".
        /// </summary>
        private void 商品进销存分析ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new W_21_Main().ShowDialog();
            new W_21_Main().Activate();
        }

        /// <summary>
        /// Wired to panel1.Paint but empty. The panel's background image is drawn by the panel
        /// itself.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Opens the supplier purchase, sales and stock report window modally.
        /// </summary>
        private void 供应商进销存报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            new W_GYSJXC_Main().ShowDialog();
            new W_GYSJXC_Main().Activate();
        }

        /// <summary>
        /// Opens the cross-department version of the product purchase, sales and stock analysis
        /// modally. It relies on the I_CUBE_JXC_BMJC tables that the constructor ensures exist.
        /// </summary>
        private void 商品进销存分析交叉部门ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new W_JCX_BM().ShowDialog();
            new W_JCX_BM().Activate();
        }
    }
}
