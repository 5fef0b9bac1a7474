/// <summary>
/// Holds one row of the operator table, filled by DbHelper.getAllOperatorQuestions.
/// </summary>
public class Operator_class
{
    /// <summary>
    /// The fields keep 0 or null until DbHelper sets the properties. Nothing here checks their
    /// values.
    /// </summary>
    int id;
    string question;
    string answer;
    int level;
    int point;

    public Operator_class()
    {

    }

    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string Question
    {
        get
        {
            return question;
        }

        set
        {
            question = value;
        }
    }

    /// <summary>
    /// Holds the operator that replaces the ?, for example "x" for "6 ? 3 = 18" among the level-1
    /// rows.
    /// </summary>
    public string Answer
    {
        get
        {
            return answer;
        }

        set
        {
            answer = value;
        }
    }

    /// <summary>
    /// DbHelper.getAllOperatorQuestions fills only rows whose Level equals the level it is asked
    /// for.
    /// </summary>
    public int Level
    {
        get
        {
            return level;
        }

        set
        {
            level = value;
        }
    }

    public int Point
    {
        get
        {
            return point;
        }

        set
        {
            point = value;
        }
    }
}
