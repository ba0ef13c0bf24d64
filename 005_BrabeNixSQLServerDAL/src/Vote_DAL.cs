/*
 * Reads and writes rows of the Vote table, each with a title, up to eight choices Select1–Select8
 * paired with counts SumNum1–SumNum8, an isNew flag, an add time and a vote type. GetModel(int)
 * fetches one row by id and passes it to GetModel(DataRow), which copies the columns into a
 * Vote_Model. Add, Update and Del bind every value as a named parameter and return -1 when an
 * exception occurs, because result starts at -1 and the catch blocks leave it alone. Each method
 * that reaches the database makes its own db instance and calls close in a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BrabeNix.IDAL;
using BrabeNix.Common;
using BrabeNix.Enumerations;
using BrabeNix.Model;
using System.Web;
using BrabeNix.Config;
namespace BrabeNix.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Vote
	/// </summary>
	public class Vote_DAL:IVote
	{
		    /// <summary>
		    /// Fills the model one column at a time in the order below. If a step throws, the catch
		    /// builds a CustomException and returns the model with only the fields set so far. For
		    /// example, a null Addtime turns into "", which Convert.ToDateTime cannot parse, so Id
		    /// through SumNum8 are filled and IsNew and VoteType keep their defaults.
		    /// </summary>
		    public Vote_Model GetModel(System.Data.DataRow dr)
        {
            Vote_Model model = new Vote_Model();
            try
            {
                //ID
                if (dr["ID"] != null)
                {
					// The check uses "ID" and the read uses "id"; DataRow looks up column names
					// case-insensitively when there is no exact match, so both reach the same
					// column. The same holds for "isNew" and "IsNew" below.
					model.Id=StringHelper.isNumber_int(dr["id"].ToString());
                }
                //Title
                if (dr["Title"] != null)
                {
					model.Title=dr["Title"].ToString();
                }
                //Select1
                if (dr["Select1"] != null)
                {
					model.Select1=dr["Select1"].ToString();
                }
                //SumNum1
                if (dr["SumNum1"] != null)
                {
					// Each count is read from its string form through StringHelper.isNumber_int,
					// like Id, IsNew and VoteType.
					model.SumNum1=StringHelper.isNumber_int(dr["SumNum1"].ToString());
                }
                //Select2
                if (dr["Select2"] != null)
                {
					model.Select2=dr["Select2"].ToString();
                }
                //SumNum2
                if (dr["SumNum2"] != null)
                {
					model.SumNum2=StringHelper.isNumber_int(dr["SumNum2"].ToString());
                }
                //Select3
                if (dr["Select3"] != null)
                {
					model.Select3=dr["Select3"].ToString();
                }
                //SumNum3
                if (dr["SumNum3"] != null)
                {
					model.SumNum3=StringHelper.isNumber_int(dr["SumNum3"].ToString());
                }
                //Select4
                if (dr["Select4"] != null)
                {
					model.Select4=dr["Select4"].ToString();
                }
                //SumNum4
                if (dr["SumNum4"] != null)
                {
					model.SumNum4=StringHelper.isNumber_int(dr["SumNum4"].ToString());
                }
                //Select5
                if (dr["Select5"] != null)
                {
					model.Select5=dr["Select5"].ToString();
                }
                //SumNum5
                if (dr["SumNum5"] != null)
                {
					model.SumNum5=StringHelper.isNumber_int(dr["SumNum5"].ToString());
                }
                //Select6
                if (dr["Select6"] != null)
                {
					model.Select6=dr["Select6"].ToString();
                }
                //SumNum6
                if (dr["SumNum6"] != null)
                {
					model.SumNum6=StringHelper.isNumber_int(dr["SumNum6"].ToString());
                }
                //Select7
                if (dr["Select7"] != null)
                {
					model.Select7=dr["Select7"].ToString();
                }
                //SumNum7
                if (dr["SumNum7"] != null)
                {
					model.SumNum7=StringHelper.isNumber_int(dr["SumNum7"].ToString());
                }
                //Select8
                if (dr["Select8"] != null)
                {
					model.Select8=dr["Select8"].ToString();
                }
                //SumNum8
                if (dr["SumNum8"] != null)
                {
					model.SumNum8=StringHelper.isNumber_int(dr["SumNum8"].ToString());
                }
                //Addtime
                if (dr["Addtime"] != null)
                {
					// Convert.ToDateTime parses the text with the current culture, so the value's
					// string form must be readable back in that culture.
					model.Addtime=Convert.ToDateTime(dr["Addtime"].ToString());
                }
                //isNew
                if (dr["isNew"] != null)
                {
					model.IsNew=StringHelper.isNumber_int(dr["IsNew"].ToString());
                }
				//VoteType
                if (dr["VoteType"] != null)
                {
					model.VoteType=StringHelper.isNumber_int(dr["VoteType"].ToString());
                }
               
            }
            catch (System.Exception ex)
            {
                new CustomException(ex);
            }
            return model;

        }
        /// <summary>
        /// Top 1 limits the result to one row at most, so the loop below runs zero or one times.
        /// With no matching id, or when the query throws, the caller gets the Vote_Model created
        /// above with default field values.
        /// </summary>
        public Vote_Model GetModel(int id)
        {
            db.ParameterArry[] parameterArry = new db.ParameterArry[] {
                new db.ParameterArry {dbType=SqlDbType.Int ,objValue=id,parName="@id" }
            };

            db op = new db();
            Vote_Model model = new Vote_Model();
            try
            {
                DataTable dt = op.GetSql_DataTable("Select Top 1 * from Vote Where id=@id", parameterArry);
                foreach (DataRow dr in dt.Rows)
                {
                    model = GetModel(dr);
                }
            }
            catch (System.Exception ex) { new CustomException(ex); }
            finally
            {
                // Runs whether the query succeeded or threw, so the instance is closed before the
                // model is returned.
                op.close();

            }
            return model;
        }


      


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Vote_Model model)
        {
            db op = new db();
            // -1 is what the caller receives if anything in the try throws, since the catch does
            // not assign result.
            int result = -1;
            try
            {
                // The array order differs from the column list in the statement; parameters bind
                // by name, so only the names must match the placeholders.
                db.ParameterArry[] parameterArry = new db.ParameterArry[]{
								new db.ParameterArry {dbType=SqlDbType.Text, parName="@title",objValue=model.Title},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select1",objValue=model.Select1},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select2",objValue=model.Select2},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select3",objValue=model.Select3},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select4",objValue=model.Select4},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select5",objValue=model.Select5},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select6",objValue=model.Select6},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select7",objValue=model.Select7},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select8",objValue=model.Select8},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum1",objValue=model.SumNum1},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum2",objValue=model.SumNum2},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum3",objValue=model.SumNum3},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum4",objValue=model.SumNum4},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum5",objValue=model.SumNum5},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum6",objValue=model.SumNum6},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum7",objValue=model.SumNum7},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt, parName="@SumNum8",objValue=model.SumNum8},
			                    new db.ParameterArry {dbType=SqlDbType.Int, parName="@isNew",objValue=model.IsNew},
			                    new db.ParameterArry {dbType=SqlDbType.DateTime, parName="@Addtime",objValue=model.Addtime},
								new db.ParameterArry {dbType=SqlDbType.Int, parName="@VoteType",objValue=model.VoteType}
			};



                // No id value is supplied; every other field is listed, each choice followed by
                // its count, and the values use the same names as the array.
                string sql = "Insert into Vote(Title,Select1,SumNum1,Select2,SumNum2,Select3,SumNum3,Select4,SumNum4,Select5,SumNum5,Select6,SumNum6,Select7,SumNum7,Select8,SumNum8,isNew,Addtime,VoteType) values(@title,@Select1,@SumNum1,@Select2,@SumNum2,@Select3,@SumNum3,@Select4,@SumNum4,@Select5,@SumNum5,@Select6,@SumNum6,@Select7,@SumNum7,@Select8,@SumNum8,@isNew,@Addtime,@VoteType)";
                result = op.ExcSql(sql, parameterArry);
            }
            catch (System.Exception ex)
            {
                // Building the CustomException is the only handling here; nothing is rethrown, so
                // control moves to finally and Add returns -1.
                new CustomException(ex);
            }
            finally
            {
                op.close();
            }
            return result;          

        

            
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Vote_Model model)
        {
            db op = new db();
            int result = -1;
            try
            {
                // Holds the same twenty values as Add plus @id. @id picks the row, and every
                // listed column is overwritten from the model, so blank choices in the model blank
                // them in the table.
                db.ParameterArry[] parameterArry = new db.ParameterArry[]{
								new db.ParameterArry {dbType=SqlDbType.Text, parName="@title",objValue=model.Title},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select1",objValue=model.Select1},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select2",objValue=model.Select2},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select3",objValue=model.Select3},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select4",objValue=model.Select4},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select5",objValue=model.Select5},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select6",objValue=model.Select6},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar ,parName="@Select7",objValue=model.Select7},
			                    new db.ParameterArry {dbType=SqlDbType.VarChar, parName="@Select8",objValue=model.Select8},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum1",objValue=model.SumNum1},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum2",objValue=model.SumNum2},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum3",objValue=model.SumNum3},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum4",objValue=model.SumNum4},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum5",objValue=model.SumNum5},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum6",objValue=model.SumNum6},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum7",objValue=model.SumNum7},
			                    new db.ParameterArry {dbType=SqlDbType.BigInt ,parName="@SumNum8",objValue=model.SumNum8},
			                    new db.ParameterArry {dbType=SqlDbType.Int, parName="@isNew",objValue=model.IsNew},
			                    new db.ParameterArry {dbType=SqlDbType.DateTime, parName="@Addtime",objValue=model.Addtime},
			                    new db.ParameterArry {dbType=SqlDbType.Int, parName="@id",objValue=model.Id},
								new db.ParameterArry {dbType=SqlDbType.Int, parName="@VoteType",objValue=model.VoteType}
			};
                // The statement is built in three pieces, each ending at a comma, so the column
                // list reads on without a gap; changing a piece's ending would join two
                // assignments or break the list.
                string sql = "Update  Vote Set Title=@Title,Select1=@Select1,SumNum1=@SumNum1,Select2=@Select2,SumNum2=@SumNum2,";
                sql += "Select3=@Select3,SumNum3=@SumNum3,Select4=@Select4,SumNum4=@SumNum4,Select5=@Select5,SumNum5=@SumNum5,";
                sql += "Select6=@Select6,SumNum6=@SumNum6,Select7=@Select7,SumNum7=@SumNum7,Select8=@Select8,SumNum8=@SumNum8,isNew=@isNew,Addtime=@Addtime,VoteType=@VoteType where id=@id";

                // Each SumNum is written straight from the model, so after this call the table's
                // counts are exactly the model's, whatever they were before.
                result = op.ExcSql(sql, parameterArry);

            }
            catch (System.Exception ex)
            {
                new CustomException(ex);
            }
            finally {
                op.close();
            }

            return result;

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Del(int id)
        {
            db.ParameterArry[] parameterArry = new db.ParameterArry[] {
                new db.ParameterArry {dbType=SqlDbType.Int ,objValue=id,parName="@id" }
            };

            db op = new db();
             int result = -1;
             try
            {
                
                // Only a thrown exception yields -1; an id that matches no row is not told apart
                // here and simply returns what ExcSql gives.
                result = op.ExcSql("delete  From Vote Where id=@id", parameterArry);
            }
             catch (System.Exception ex)
            {
                new CustomException(ex);
            }
             finally {
                 op.close();
             }
            return result;
        }


         /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable(string filter)
        {
            // The name "VoteDt" stays on the table only when the query throws and this empty table
            // is returned; on success dt is replaced by the query's table.
            DataTable dt = new DataTable("VoteDt");
            // The filter is appended directly after "id<>0  ", so it must begin with a connector
            // or clause, for example "and isNew=1" or "order by Addtime desc". An empty or null
            // filter adds nothing and returns every row whose id is not zero.
            string sql = "Select * from Vote where id<>0  " + filter;
            db op = new db();
            try
            {
                dt = op.GetSql_DataTable(sql);
            }
            catch (Exception ex)
            {
                // The catch only builds a CustomException, so a failed query reaches the caller as
                // the empty "VoteDt" table rather than as an exception.
                new CustomException(ex);
            }
            finally
            {
                op.close();
            }
            return dt;
        }

        
    }
}
