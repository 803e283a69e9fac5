/*
 * One detail row of a review method: a labor-fee band given by startfee and endfee, with a subsidy
 * rate. AddList inserts these rows as one batch.
 */
namespace M_CHECKMETHOD
{
    public class MethodList
    {
        private string methodCode;
        //审核方法编码

        public string MethodCode
        {
            get { return methodCode; }
            set { methodCode = value; }
        }
        private int idNo;
        //序号

        public int IdNo
        {
            get { return idNo; }
            set { idNo = value; }
        }
        private double startfee;
        //人工费大于

        public double Startfee
        {
            get { return startfee; }
            set { startfee = value; }
        }
        private double endfee;
        //人工费小于等于

        public double Endfee
        {
            get { return endfee; }
            set { endfee = value; }
        }
        /// <summary>
        /// Passed to the procedure as a double with no range check here.
        /// </summary>
        private double aidrate;
        //补贴比例

        public double Aidrate
        {
            get { return aidrate; }
            set { aidrate = value; }
        }
    }
}
