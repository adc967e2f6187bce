namespace pos.TALRERO_CSDataSetTableAdapters {
    public partial class yw_kczTableAdapter : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(string year, string month, string bmbh, string spbh, string spkh, string ysbh, string yslsh, string bxbh, string cmdm, System.Nullable<decimal> ycsl, System.Nullable<decimal> sqkc, System.Nullable<decimal> bqkc, System.Nullable<decimal> bqrk, System.Nullable<decimal> bqck, System.Nullable<decimal> cbjg, System.Nullable<decimal> cbje, string spkw, System.Nullable<decimal> cm1, System.Nullable<decimal> cm2, System.Nullable<decimal> cm3, System.Nullable<decimal> cm4, System.Nullable<decimal> cm5, System.Nullable<decimal> cm6, System.Nullable<decimal> cm7, System.Nullable<decimal> cm8, System.Nullable<decimal> cm9, System.Nullable<decimal> cm10, System.Nullable<decimal> cm11, System.Nullable<decimal> cm12, System.Nullable<decimal> cm13, System.Nullable<decimal> cm14, System.Nullable<decimal> cm15, System.Nullable<decimal> cm16, System.Nullable<decimal> cm17, System.Nullable<decimal> cm18, System.Nullable<decimal> cm19, System.Nullable<decimal> cm20, System.Nullable<decimal> cm21, System.Nullable<decimal> cm22, System.Nullable<decimal> cm23, System.Nullable<decimal> cm24, System.Nullable<decimal> cm25, System.Nullable<decimal> cm26, System.Nullable<decimal> cm27, System.Nullable<decimal> cm28, System.Nullable<decimal> cm29, System.Nullable<decimal> cm30, System.Nullable<decimal> cm31, System.Nullable<decimal> cm32, System.Nullable<decimal> cm33, System.Nullable<decimal> cm34, System.Nullable<decimal> cm35, System.Nullable<decimal> yrksl, System.Nullable<decimal> yphsl) {
            if ((year == null)) {
                throw new global::System.ArgumentNullException("year");
            }
            else {
                this.Adapter.InsertCommand.Parameters[0].Value = ((string)(year));
            }
            if ((month == null)) {
                throw new global::System.ArgumentNullException("month");
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = ((string)(month));
            }
            if ((bmbh == null)) {
                throw new global::System.ArgumentNullException("bmbh");
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(bmbh));
            }
            if ((spbh == null)) {
                throw new global::System.ArgumentNullException("spbh");
            }
            else {
                this.Adapter.InsertCommand.Parameters[3].Value = ((string)(spbh));
            }
            if ((spkh == null)) {
                this.Adapter.InsertCommand.Parameters[4].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[4].Value = ((string)(spkh));
            }
            if ((ysbh == null)) {
                this.Adapter.InsertCommand.Parameters[5].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[5].Value = ((string)(ysbh));
            }
            if ((yslsh == null)) {
                this.Adapter.InsertCommand.Parameters[6].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[6].Value = ((string)(yslsh));
            }
            if ((bxbh == null)) {
                this.Adapter.InsertCommand.Parameters[7].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[7].Value = ((string)(bxbh));
            }
            if ((cmdm == null)) {
                this.Adapter.InsertCommand.Parameters[8].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[8].Value = ((string)(cmdm));
            }
            if ((ycsl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[9].Value = ((decimal)(ycsl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[9].Value = global::System.DBNull.Value;
            }
            if ((sqkc.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[10].Value = ((decimal)(sqkc.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[10].Value = global::System.DBNull.Value;
            }
            if ((bqkc.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[11].Value = ((decimal)(bqkc.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[11].Value = global::System.DBNull.Value;
            }
            if ((bqrk.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[12].Value = ((decimal)(bqrk.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[12].Value = global::System.DBNull.Value;
            }
            if ((bqck.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[13].Value = ((decimal)(bqck.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[13].Value = global::System.DBNull.Value;
            }
            if ((cbjg.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[14].Value = ((decimal)(cbjg.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[14].Value = global::System.DBNull.Value;
            }
            if ((cbje.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[15].Value = ((decimal)(cbje.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[15].Value = global::System.DBNull.Value;
            }
            if ((spkw == null)) {
                this.Adapter.InsertCommand.Parameters[16].Value = global::System.DBNull.Value;
            }
            else {
                this.Adapter.InsertCommand.Parameters[16].Value = ((string)(spkw));
            }
            if ((cm1.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[17].Value = ((decimal)(cm1.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[17].Value = global::System.DBNull.Value;
            }
            if ((cm2.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[18].Value = ((decimal)(cm2.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[18].Value = global::System.DBNull.Value;
            }
            if ((cm3.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[19].Value = ((decimal)(cm3.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[19].Value = global::System.DBNull.Value;
            }
            if ((cm4.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[20].Value = ((decimal)(cm4.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[20].Value = global::System.DBNull.Value;
            }
            if ((cm5.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[21].Value = ((decimal)(cm5.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[21].Value = global::System.DBNull.Value;
            }
            if ((cm6.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[22].Value = ((decimal)(cm6.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[22].Value = global::System.DBNull.Value;
            }
            if ((cm7.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[23].Value = ((decimal)(cm7.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[23].Value = global::System.DBNull.Value;
            }
            if ((cm8.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[24].Value = ((decimal)(cm8.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[24].Value = global::System.DBNull.Value;
            }
            if ((cm9.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[25].Value = ((decimal)(cm9.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[25].Value = global::System.DBNull.Value;
            }
            if ((cm10.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[26].Value = ((decimal)(cm10.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[26].Value = global::System.DBNull.Value;
            }
            if ((cm11.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[27].Value = ((decimal)(cm11.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[27].Value = global::System.DBNull.Value;
            }
            if ((cm12.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[28].Value = ((decimal)(cm12.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[28].Value = global::System.DBNull.Value;
            }
            if ((cm13.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[29].Value = ((decimal)(cm13.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[29].Value = global::System.DBNull.Value;
            }
            if ((cm14.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[30].Value = ((decimal)(cm14.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[30].Value = global::System.DBNull.Value;
            }
            if ((cm15.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[31].Value = ((decimal)(cm15.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[31].Value = global::System.DBNull.Value;
            }
            if ((cm16.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[32].Value = ((decimal)(cm16.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[32].Value = global::System.DBNull.Value;
            }
            if ((cm17.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[33].Value = ((decimal)(cm17.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[33].Value = global::System.DBNull.Value;
            }
            if ((cm18.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[34].Value = ((decimal)(cm18.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[34].Value = global::System.DBNull.Value;
            }
            if ((cm19.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[35].Value = ((decimal)(cm19.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[35].Value = global::System.DBNull.Value;
            }
            if ((cm20.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[36].Value = ((decimal)(cm20.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[36].Value = global::System.DBNull.Value;
            }
            if ((cm21.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[37].Value = ((decimal)(cm21.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[37].Value = global::System.DBNull.Value;
            }
            if ((cm22.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[38].Value = ((decimal)(cm22.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[38].Value = global::System.DBNull.Value;
            }
            if ((cm23.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[39].Value = ((decimal)(cm23.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[39].Value = global::System.DBNull.Value;
            }
            if ((cm24.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[40].Value = ((decimal)(cm24.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[40].Value = global::System.DBNull.Value;
            }
            if ((cm25.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[41].Value = ((decimal)(cm25.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[41].Value = global::System.DBNull.Value;
            }
            if ((cm26.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[42].Value = ((decimal)(cm26.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[42].Value = global::System.DBNull.Value;
            }
            if ((cm27.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[43].Value = ((decimal)(cm27.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[43].Value = global::System.DBNull.Value;
            }
            if ((cm28.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[44].Value = ((decimal)(cm28.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[44].Value = global::System.DBNull.Value;
            }
            if ((cm29.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[45].Value = ((decimal)(cm29.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[45].Value = global::System.DBNull.Value;
            }
            if ((cm30.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[46].Value = ((decimal)(cm30.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[46].Value = global::System.DBNull.Value;
            }
            if ((cm31.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[47].Value = ((decimal)(cm31.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[47].Value = global::System.DBNull.Value;
            }
            if ((cm32.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[48].Value = ((decimal)(cm32.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[48].Value = global::System.DBNull.Value;
            }
            if ((cm33.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[49].Value = ((decimal)(cm33.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[49].Value = global::System.DBNull.Value;
            }
            if ((cm34.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[50].Value = ((decimal)(cm34.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[50].Value = global::System.DBNull.Value;
            }
            if ((cm35.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[51].Value = ((decimal)(cm35.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[51].Value = global::System.DBNull.Value;
            }
            if ((yrksl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[52].Value = ((decimal)(yrksl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[52].Value = global::System.DBNull.Value;
            }
            if ((yphsl.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[53].Value = ((decimal)(yphsl.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[53].Value = global::System.DBNull.Value;
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
