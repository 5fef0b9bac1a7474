/*
 * Holds one equation question as plain data: an id, the question and answer text, four extra
 * strings, a level and a point value. DbHelper.getAllEquationQuestions builds one per row of the
 * equation table through the parameterless constructor and the property setters. Each property
 * only reads or writes its backing field, with no checks.
 */
using UnityEngine;

public class Arithmetic_class
{
    int id;
    string question;
    string answer;
    /// <summary>
    /// op1 to op4 receive the database columns of the same names. Nothing here checks that answer
    /// equals any of them.
    /// </summary>
    string op1;
    string op2;
    string op3;
    string op4;
    int level;
    int point;

    public Arithmetic_class()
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

    public string Op1
    {
        get
        {
            return op1;
        }

        set
        {
            op1 = value;
        }
    }

    public string Op2
    {
        get
        {
            return op2;
        }

        set
        {
            op2 = value;
        }
    }

    public string Op3
    {
        get
        {
            return op3;
        }

        set
        {
            op3 = value;
        }
    }

    public string Op4
    {
        get
        {
            return op4;
        }

        set
        {
            op4 = value;
        }
    }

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
