using pos.Cube.AnalysisReport.JCX;

namespace pos.Cube
{
    partial class W_Cube_Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(W_Cube_Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.V1基础信息 = new System.Windows.Forms.ToolStripMenuItem();
            this.部门档案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.客户档案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.供应商档案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.V2商品信息 = new System.Windows.Forms.ToolStripMenuItem();
            this.商品档案ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.V3销售业务 = new System.Windows.Forms.ToolStripMenuItem();
            this.销售数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.V4批发业务 = new System.Windows.Forms.ToolStripMenuItem();
            this.批发数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.V5库存业务 = new System.Windows.Forms.ToolStripMenuItem();
            this.V6采购业务 = new System.Windows.Forms.ToolStripMenuItem();
            this.V7分析报表 = new System.Windows.Forms.ToolStripMenuItem();
            this.店铺品类库存销售占比分析表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.商品进销存分析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.供应商进销存报表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.商品进销存分析交叉部门ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.V1基础信息,
            this.V2商品信息,
            this.V3销售业务,
            this.V4批发业务,
            this.V5库存业务,
            this.V6采购业务,
            this.V7分析报表,
            this.退出ToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // V1基础信息
            // 
            this.V1基础信息.BackColor = System.Drawing.SystemColors.Control;
            this.V1基础信息.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.部门档案ToolStripMenuItem,
            this.客户档案ToolStripMenuItem,
            this.供应商档案ToolStripMenuItem});
            resources.ApplyResources(this.V1基础信息, "V1基础信息");
            this.V1基础信息.Name = "V1基础信息";
            // 
            // 部门档案ToolStripMenuItem
            // 
            resources.ApplyResources(this.部门档案ToolStripMenuItem, "部门档案ToolStripMenuItem");
            this.部门档案ToolStripMenuItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.部门档案ToolStripMenuItem.Name = "部门档案ToolStripMenuItem";
            this.部门档案ToolStripMenuItem.Click += new System.EventHandler(this.部门档案ToolStripMenuItem_Click);
            // 
            // 客户档案ToolStripMenuItem
            // 
            resources.ApplyResources(this.客户档案ToolStripMenuItem, "客户档案ToolStripMenuItem");
            this.客户档案ToolStripMenuItem.Name = "客户档案ToolStripMenuItem";
            // 
            // 供应商档案ToolStripMenuItem
            // 
            resources.ApplyResources(this.供应商档案ToolStripMenuItem, "供应商档案ToolStripMenuItem");
            this.供应商档案ToolStripMenuItem.Name = "供应商档案ToolStripMenuItem";
            // 
            // V2商品信息
            // 
            this.V2商品信息.BackColor = System.Drawing.SystemColors.Control;
            this.V2商品信息.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.商品档案ToolStripMenuItem});
            resources.ApplyResources(this.V2商品信息, "V2商品信息");
            this.V2商品信息.Name = "V2商品信息";
            // 
            // 商品档案ToolStripMenuItem
            // 
            this.商品档案ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart2;
            this.商品档案ToolStripMenuItem.Name = "商品档案ToolStripMenuItem";
            resources.ApplyResources(this.商品档案ToolStripMenuItem, "商品档案ToolStripMenuItem");
            this.商品档案ToolStripMenuItem.Click += new System.EventHandler(this.商品档案ToolStripMenuItem_Click);
            // 
            // V3销售业务
            // 
            this.V3销售业务.BackColor = System.Drawing.SystemColors.Control;
            this.V3销售业务.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.销售数据ToolStripMenuItem});
            resources.ApplyResources(this.V3销售业务, "V3销售业务");
            this.V3销售业务.Name = "V3销售业务";
            this.V3销售业务.Click += new System.EventHandler(this.零售ToolStripMenuItem_Click);
            // 
            // 销售数据ToolStripMenuItem
            // 
            this.销售数据ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart2;
            this.销售数据ToolStripMenuItem.Name = "销售数据ToolStripMenuItem";
            resources.ApplyResources(this.销售数据ToolStripMenuItem, "销售数据ToolStripMenuItem");
            this.销售数据ToolStripMenuItem.Click += new System.EventHandler(this.销售数据ToolStripMenuItem_Click);
            // 
            // V4批发业务
            // 
            this.V4批发业务.BackColor = System.Drawing.SystemColors.Control;
            this.V4批发业务.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.批发数据ToolStripMenuItem});
            resources.ApplyResources(this.V4批发业务, "V4批发业务");
            this.V4批发业务.Name = "V4批发业务";
            // 
            // 批发数据ToolStripMenuItem
            // 
            this.批发数据ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart2;
            this.批发数据ToolStripMenuItem.Name = "批发数据ToolStripMenuItem";
            resources.ApplyResources(this.批发数据ToolStripMenuItem, "批发数据ToolStripMenuItem");
            this.批发数据ToolStripMenuItem.Click += new System.EventHandler(this.批发数据ToolStripMenuItem_Click);
            // 
            // V5库存业务
            // 
            this.V5库存业务.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.V5库存业务, "V5库存业务");
            this.V5库存业务.Name = "V5库存业务";
            // 
            // V6采购业务
            // 
            this.V6采购业务.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.V6采购业务, "V6采购业务");
            this.V6采购业务.Name = "V6采购业务";
            // 
            // V7分析报表
            // 
            this.V7分析报表.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.店铺品类库存销售占比分析表ToolStripMenuItem,
            this.商品进销存分析ToolStripMenuItem,
            this.toolStripSeparator2,
            this.供应商进销存报表ToolStripMenuItem,
            this.toolStripSeparator1,
            this.商品进销存分析交叉部门ToolStripMenuItem});
            resources.ApplyResources(this.V7分析报表, "V7分析报表");
            this.V7分析报表.Name = "V7分析报表";
            // 
            // 店铺品类库存销售占比分析表ToolStripMenuItem
            // 
            this.店铺品类库存销售占比分析表ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart2;
            this.店铺品类库存销售占比分析表ToolStripMenuItem.Name = "店铺品类库存销售占比分析表ToolStripMenuItem";
            resources.ApplyResources(this.店铺品类库存销售占比分析表ToolStripMenuItem, "店铺品类库存销售占比分析表ToolStripMenuItem");
            this.店铺品类库存销售占比分析表ToolStripMenuItem.Tag = "20";
            this.店铺品类库存销售占比分析表ToolStripMenuItem.Click += new System.EventHandler(this.店铺品类库存销售占比分析表ToolStripMenuItem_Click);
            // 
            // 商品进销存分析ToolStripMenuItem
            // 
            this.商品进销存分析ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart1;
            this.商品进销存分析ToolStripMenuItem.Name = "商品进销存分析ToolStripMenuItem";
            resources.ApplyResources(this.商品进销存分析ToolStripMenuItem, "商品进销存分析ToolStripMenuItem");
            this.商品进销存分析ToolStripMenuItem.Tag = "21";
            this.商品进销存分析ToolStripMenuItem.Click += new System.EventHandler(this.商品进销存分析ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // 供应商进销存报表ToolStripMenuItem
            // 
            this.供应商进销存报表ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart;
            resources.ApplyResources(this.供应商进销存报表ToolStripMenuItem, "供应商进销存报表ToolStripMenuItem");
            this.供应商进销存报表ToolStripMenuItem.Name = "供应商进销存报表ToolStripMenuItem";
            this.供应商进销存报表ToolStripMenuItem.Click += new System.EventHandler(this.供应商进销存报表ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // 商品进销存分析交叉部门ToolStripMenuItem
            // 
            this.商品进销存分析交叉部门ToolStripMenuItem.Image = global::pos.Properties.Resources.large_smartart1;
            this.商品进销存分析交叉部门ToolStripMenuItem.Name = "商品进销存分析交叉部门ToolStripMenuItem";
            resources.ApplyResources(this.商品进销存分析交叉部门ToolStripMenuItem, "商品进销存分析交叉部门ToolStripMenuItem");
            this.商品进销存分析交叉部门ToolStripMenuItem.Click += new System.EventHandler(this.商品进销存分析交叉部门ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.退出ToolStripMenuItem, "退出ToolStripMenuItem");
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = global::pos.Properties.Resources._001;
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Maroon;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // W_Cube_Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "W_Cube_Main";
            this.Load += new System.EventHandler(this.W_Cube_Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

       

        #endregion
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem V2商品信息;
        private System.Windows.Forms.ToolStripMenuItem V1基础信息;
        private System.Windows.Forms.ToolStripMenuItem 部门档案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 客户档案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 供应商档案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 商品档案ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem V3销售业务;
        private System.Windows.Forms.ToolStripMenuItem 销售数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem V4批发业务;
        private System.Windows.Forms.ToolStripMenuItem V5库存业务;
        private System.Windows.Forms.ToolStripMenuItem 批发数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem V6采购业务;    
       
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem V7分析报表;
        private System.Windows.Forms.ToolStripMenuItem 店铺品类库存销售占比分析表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 商品进销存分析ToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 供应商进销存报表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 商品进销存分析交叉部门ToolStripMenuItem;
    }
}
