/*
 * Checks that DbHelper's two queries return only the rows of the level asked for, with their
 * fields filled. It also checks that a level past the last one gives an empty list.
 */
using Xunit;

public class DbHelperTests
{
    [Fact]
    public void Each_call_returns_the_rows_of_the_level_asked_for()
    {
        var db = new DbHelper();

        var equations = db.getAllEquationQuestions(2);
        Assert.Equal(3, equations.Count);
        Assert.All(equations, q => Assert.Equal(2, q.Level));
        Assert.Equal("18 + 27 = ?", equations[0].Question);
        // In this row the third option holds the answer, which the tests in GameTests rely on only
        // through Answer.
        Assert.Equal("45", equations[0].Op3);
        Assert.Equal(equations[0].Op3, equations[0].Answer);
        Assert.Equal(10, equations[0].Point);

        var operators = db.getAllOperatorQuestions(1);
        Assert.Equal(3, operators.Count);
        Assert.Equal(1, operators[0].Id);
        Assert.Equal("6 ? 3 = 18", operators[0].Question);
        Assert.Equal("x", operators[0].Answer);
        Assert.All(operators, q => Assert.Equal(1, q.Level));

        // Assert.Empty fails on null, so these calls must return empty lists.
        Assert.Empty(db.getAllEquationQuestions(4));
        Assert.Empty(db.getAllOperatorQuestions(3));
    }
}
