/*
 * Reads and writes review methods through stored procedures on the shared connection MainForm.con,
 * which each method opens if it is closed. Delete, Modify, Add and ModifyState each run one
 * command and turn the affected-row count into a bool, returning false for zero rows or for an
 * exception during execution. AddList inserts a batch of MethodList rows in one transaction and
 * commits only when every row reports an affected row. IsExists runs a scalar query on a year and
 * code pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace M_CHECKMETHOD
{
    class MethodService
    {
        #region 删除审核方法
        /// <summary>
        /// Removes the header keyed by code and year; returns true only when the procedure reports
        /// at least one affected row, and the connection is closed only on that path.
        /// </summary>
        public bool Delete(string methodCode, string nYear)
        {
            SqlParameter[] parameters = { new SqlParameter("methodCode", methodCode), new SqlParameter("nyear", nYear) };
            SqlCommand command = new SqlCommand("proc_DeleteCheckMethod", MainForm.con);
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            // Opening only when Closed avoids the InvalidOperationException that Open throws on an
            // already open connection; a failure to open is outside the try and reaches the
            // caller.
            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            try
            {
                // ExecuteNonQuery returns the number of rows affected; if the procedure sets
                // NOCOUNT ON it returns -1, which falls into the false branch.
                if (command.ExecuteNonQuery() > 0)
                {
                    MainForm.con.Close();
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 修改审核方法
        /// <summary>
        /// 修改审核方法
        /// </summary>
        /// <param name="checkMethod"></param>
        /// <returns></returns>
        public bool Modify(CheckMethod checkMethod)
        {
            // Sends every property of checkMethod, with the same names as Add; each name must
            // match a parameter declared by proc_ModifyCheckMEthod.
            SqlParameter[] parameters =
            {
                new SqlParameter("methodCode",checkMethod.MethodCode),
                new SqlParameter("nyear",checkMethod.Nyear),
                new SqlParameter("methodName",checkMethod.MethodName),
                new SqlParameter("methodLevel",checkMethod.MethodLevel),
                new SqlParameter("Entrancefee",checkMethod.Entrancefee),
                new SqlParameter("Fixedaidfee",checkMethod.Fixedaidfee),
                new SqlParameter("Maxaidfee",checkMethod.Maxaidfee),
                new SqlParameter("Aidsortcode",checkMethod.Aidsortcode),
                new SqlParameter("MINPROPORTION",checkMethod.Minfroportion),
                new SqlParameter("State",checkMethod.State),
                new SqlParameter("remark",checkMethod.Remark)            
            };
            SqlCommand command = new SqlCommand("proc_ModifyCheckMEthod", MainForm.con);
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            try
            {
                // The connection is closed only when a row was affected; the false and exception
                // paths leave it open, and the State check in the next call accounts for that.
                if(command.ExecuteNonQuery()>0)
                {
                    MainForm.con.Close();
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 增加审核方法
        /// <summary>
        /// 增加审核方法
        /// </summary>
        /// <param name="checkMethod"></param>
        /// <returns></returns>
        public bool Add(CheckMethod checkMethod)
        {
            // Same parameter list as Modify; how a code and year that already exist are handled is
            // up to the procedure, and IsExists can check the pair first.
            SqlParameter[] parameters =
            {
                new SqlParameter("methodCode",checkMethod.MethodCode),
                new SqlParameter("nyear",checkMethod.Nyear),
                new SqlParameter("methodName",checkMethod.MethodName),
                new SqlParameter("methodLevel",checkMethod.MethodLevel),
                new SqlParameter("Entrancefee",checkMethod.Entrancefee),
                new SqlParameter("Fixedaidfee",checkMethod.Fixedaidfee),
                new SqlParameter("Maxaidfee",checkMethod.Maxaidfee),
                new SqlParameter("Aidsortcode",checkMethod.Aidsortcode),
                new SqlParameter("MINPROPORTION",checkMethod.Minfroportion),
                new SqlParameter("State",checkMethod.State),
                new SqlParameter("remark",checkMethod.Remark)            
            };
            SqlCommand command = new SqlCommand("proc_InsertCheckMEthod", MainForm.con);
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            try
            {
                // Unlike Delete and Modify, success here does not close the shared connection.
                if (command.ExecuteNonQuery() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion


        #region 增加审核方法明细
        //增加审核方法明细
        /// <summary>
        /// 增加审核方法明细
        /// </summary>
        /// <param name="methodList"></param>
        /// <returns></returns>
        public bool AddList(List<MethodList> methodList)
        {
            // count is the number of rows to insert and countNum the number of rows the procedure
            // reported as inserted; for an empty list both stay 0, so an empty transaction is
            // committed and true is returned.
            int count = methodList.Count, countNum = 0;

            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            SqlTransaction sqlTransaction = MainForm.con.BeginTransaction();

            foreach (MethodList method in methodList)
            {
                SqlParameter[] parameters = 
                {
                    new SqlParameter("METHODCODE",method.MethodCode),
                    new SqlParameter("IDNO",method.IdNo),
                    new SqlParameter("STARTFEE",method.Startfee),
                    new SqlParameter("ENDFEE",method.Endfee),
                    new SqlParameter("AIDRATE",method.Aidrate)
                };
                SqlCommand command = new SqlCommand("proc_AddMethodList", MainForm.con);
                command.Parameters.AddRange(parameters);
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command is enlisted in that transaction.
                command.Transaction = sqlTransaction;
                try
                {
                    if (command.ExecuteNonQuery() > 0)
                        countNum++;
                }
                catch
                {
                    // Rolls back only while the transaction still has a connection, then stops
                    // without trying the remaining rows.
                    if (sqlTransaction.Connection != null)
                        sqlTransaction.Rollback();
                    return false;
                }
            }

            // All or nothing: for three rows where the second reports 0 affected, countNum ends at
            // 2, which differs from 3, so all three inserts are rolled back.
            if (count == countNum)
            {
                sqlTransaction.Commit();
                return true;
            }

            else
            {
                sqlTransaction.Rollback();
                return false;
            }
        }
        #endregion

        #region 修改审核方法的状态
        /// <summary>
        /// Updates only State for the code and year in checkMethod and ignores the other
        /// properties; both outcomes close the connection, but the exception path does not.
        /// </summary>
        public bool ModifyState(CheckMethod checkMethod)
        {
            SqlParameter[] parameters = 
            {
                new SqlParameter("methodCode",checkMethod.MethodCode),
                new SqlParameter("nyear",checkMethod.Nyear),
                new SqlParameter("State",checkMethod.State)
            };
            SqlCommand command = new SqlCommand("procModifyState", MainForm.con);
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            try
            {
                if (command.ExecuteNonQuery() > 0)
                {
                    MainForm.con.Close();
                    return true;
                }
                else
                {
                    MainForm.con.Close();
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 检验审核方编码的唯一性
        /// <summary>
        /// Returns true when the scalar is 0 or less and false when it is positive, so true means
        /// the pair was not found, the opposite of what the method name suggests.
        /// </summary>
        public bool IsExists(string nyear, string methodCode)
        {
            SqlParameter[] parameters = { new SqlParameter("nyear", nyear), new SqlParameter("methodCode", methodCode) };
            SqlCommand command = new SqlCommand("proc_IsExistsMethodCode", MainForm.con);
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddRange(parameters);
            if (MainForm.con.State == ConnectionState.Closed)
                MainForm.con.Open();
            // The unboxing cast needs the first column of the first row to be an int; a null
            // result or another numeric type throws, and nothing here catches it.
            int result = (int)command.ExecuteScalar();
            if (result > 0)
                return false;
            else
                return true;

        }
        #endregion
     }
}
