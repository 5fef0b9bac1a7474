/*
 * Loads the questions for one level from BrainGames.sqlite and turns each row into an object.
 * getAllOperatorQuestions reads the operator table into Operator_class items, and
 * getAllEquationQuestions reads the equation table into Arithmetic_class items. Both open the
 * database, run the same kind of select, and return a new list in row order.
 */
using System.Collections.Generic;
using UnityEngine;

public class DbHelper : MonoBehaviour
{
	public DbHelper()
	{
	}

	public  List<Operator_class> getAllOperatorQuestions(int level)
	{
		SqliteDatabase sqliteDB = new SqliteDatabase("BrainGames.sqlite");
		// level is an int, so the query text holds only its digits. For example, level 2 gives
		// SELECT * FROM operator WHERE level = 2;.
		string str = string.Concat("SELECT * FROM operator WHERE level = ", level, ";");
		DataTable dataTable = sqliteDB.ExecuteQuery(str);
		List<Operator_class> operatorClasses = new List<Operator_class>();
		foreach (DataRow row in dataTable.Rows)
		{
			// The (int) casts unbox, so qid, level and point must come back boxed as int or the
			// loop throws. A level with no rows yields an empty list.
			Operator_class operatorClass = new Operator_class()
			{
				Id = (int)row["qid"],
				Question = row["question"].ToString(),
				Answer = row["answer"].ToString(),
				Level = (int)row["level"],
				Point = (int)row["point"]
			};
			operatorClasses.Add(operatorClass);
		}
		return operatorClasses;
	}

    public  List<Arithmetic_class> getAllEquationQuestions(int level)
    {
        SqliteDatabase sqliteDB = new SqliteDatabase("BrainGames.sqlite");
        string str = string.Concat("SELECT * FROM equation WHERE level = ", level, ";");
        DataTable dataTable = sqliteDB.ExecuteQuery(str);
        List<Arithmetic_class> arithmeticClasses = new List<Arithmetic_class>();
        foreach (DataRow row in dataTable.Rows)
        {
            Arithmetic_class arithmeticClass = new Arithmetic_class()
            {
                Id = (int)row["qid"],
                Question = row["question"].ToString(),
                Answer = row["answer"].ToString(),
                Op1 = row["op1"].ToString(),
                Op2 = row["op2"].ToString(),
                Op3 = row["op3"].ToString(),
                Op4 = row["op4"].ToString(),
                Level = (int)row["level"],
                Point = (int)row["point"]
            };
            arithmeticClasses.Add(arithmeticClass);
        }
        return arithmeticClasses;
    }
}
