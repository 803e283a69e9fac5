/*
 * Plain data holder for one review-method header row: each private field is exposed unchanged
 * through a get/set property with no validation, and MethodService copies these properties into
 * stored-procedure parameters for add, modify and state changes.
 */
namespace M_CHECKMETHOD
{
    class CheckMethod
    {
        /// <summary>
        /// Together with nyear this code identifies a row; Delete, ModifyState and IsExists in
        /// MethodService pass only these two values.
        /// </summary>
        private string methodCode;
        //审核方法编码

        public string MethodCode
        {
            get { return methodCode; }
            set { methodCode = value; }
        }
        private string nyear;
        //年度

        public string Nyear
        {
            get { return nyear; }
            set { nyear = value; }
        }
        private string methodName;
        //方法名称

        public string MethodName
        {
            get { return methodName; }
            set { methodName = value; }
        }
        private string methodLevel;
        //方法档次

        public string MethodLevel
        {
            get { return methodLevel; }
            set { methodLevel = value; }
        }

        /// <summary>
        /// The fee fields are decimal while minfroportion is double, so SqlParameter infers Decimal
        /// for the fees and Float for the proportion.
        /// </summary>
        private decimal entrancefee;
        //进口单价

        public decimal Entrancefee
        {
            get { return entrancefee; }
            set { entrancefee = value; }
        }
        private decimal fixedaidfee;
        //定额补贴单价

        public decimal Fixedaidfee
        {
            get { return fixedaidfee; }
            set { fixedaidfee = value; }
        }
        private decimal maxaidfee;
        //甲供材料费金额上限

        public decimal Maxaidfee
        {
            get { return maxaidfee; }
            set { maxaidfee = value; }
        }
        private string aidsortcode;
        //补贴方式

        public string Aidsortcode
        {
            get { return aidsortcode; }
            set { aidsortcode = value; }
        }
        /// <summary>
        /// Sent under the parameter name MINPROPORTION, not under this property's spelling.
        /// </summary>
        private double minfroportion;
        //比例补贴人工费下限

        public double Minfroportion
        {
            get { return minfroportion; }
            set { minfroportion = value; }
        }
        /// <summary>
        /// Besides the key, this is the only value that ModifyState sends.
        /// </summary>
        private string state;
        //状态

        public string State
        {
            get { return state; }
            set { state = value; }
        }
        private string remark;
        //说明

        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

    }
}
