/*
 * Integration tests that run TimeStationDataAccess against the database named by the TimeStation
 * connection string. Each test seeds its rows through direct SQL, then checks what the class
 * returns or stores. Every test creates its own employee under a fresh user name and works only
 * with that employee's id.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web.UI.WebControls;
using Lorvirel.TimeStation;
using Npgsql;
using Xunit;

public class TimeStationDataAccessTests
{
    private readonly TimeStationDataAccess da = new TimeStationDataAccess();

    /// <summary>
    /// Returns the first column of the first row. This serves both INSERT ... RETURNING and
    /// count(*), which comes back as a long, hence 1L below.
    /// </summary>
    private static object Sql(string sql, params object[] values)
    {
        using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["TimeStation"].ConnectionString))
        using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
        {
            connection.Open();
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i]);
            return command.ExecuteScalar();
        }
    }

    /// <summary>
    /// A new employee with a user name of its own, stored in upper case as the login control sends it.
    /// </summary>
    private static int NewEmployee(out string userName)
    {
        // Format "N" gives 32 hex digits without hyphens.
        userName = Guid.NewGuid().ToString("N").ToUpper();
        return (int)Sql("INSERT INTO employee (user_name, password, display_name) VALUES (@p0, 'SECRET', 'Ann Lee') RETURNING employee_id", userName);
    }

    [Fact]
    public void GetEmployeeIdMatchesUserNameAndPassword()
    {
        string userName, displayName;
        int id = NewEmployee(out userName);

        Assert.Equal(id, da.GetEmployeeId(userName, "SECRET", out displayName));
        Assert.Equal("Ann Lee", displayName);
        // A wrong password yields 0 and resets displayName to "" even after an earlier match.
        Assert.Equal(0, da.GetEmployeeId(userName, "WRONG", out displayName));
        Assert.Equal("", displayName);
    }

    [Fact]
    public void LoadJobCodesListsOnlyThatEmployeesCodesInEffect()
    {
        string userName;
        // Both calls overwrite userName; only the ids are used.
        int id = NewEmployee(out userName), other = NewEmployee(out userName);
        DateTime day = new DateTime(2030, 6, 15, 14, 30, 0);
        string insert = "INSERT INTO job_code (employee_id, code, description, start_date, end_date) VALUES (@p0, @p1, @p2, @p3, @p4)";
        // Day is June 15: 104 ends that day and 101 starts then, so both are kept; 102 ended June
        // 14, 103 starts June 16, and 100 belongs to the other employee.
        Sql(insert, id, 104m, "Ends today", day.AddDays(-9).Date, day.Date);
        Sql(insert, id, 101m, "Open", day.Date, DBNull.Value);
        Sql(insert, id, 102m, "Ended", day.AddDays(-9).Date, day.AddDays(-1).Date);
        Sql(insert, id, 103m, "Starts tomorrow", day.AddDays(1).Date, DBNull.Value);
        Sql(insert, other, 100m, "Someone else's", day.Date, DBNull.Value);
        ListBox list = new ListBox();
        // A leftover item proves LoadJobCodes clears the list first.
        list.Items.Add("stale");

        da.LoadJobCodes(id, day, list);

        // 101 precedes 104 because of ORDER BY code, not insertion order.
        Assert.Equal(new[] { "101 Open", "104 Ends today" }, list.Items.Cast<ListItem>().Select(i => i.Value + " " + i.Text));
    }

    [Fact]
    public void PunchStoresOrRefusesInOrder()
    {
        string userName;
        int id = NewEmployee(out userName);
        DateTime locked = new DateTime(1999, 3, 10, 8, 0, 0), day = new DateTime(2031, 2, 3, 8, 0, 0);
        // The run spans March 1 to 15, so locked (March 10) falls inside it.
        Sql("INSERT INTO time_card_run (start_date, end_date) VALUES ('1999-03-01', '1999-03-15')");

        // Credentials are checked first, so a locked date still yields 2.
        Assert.Equal(2, da.Punch(id, userName, "WRONG", locked, "IN", 0m, false));
        Assert.Equal(1, da.Punch(id, userName, "SECRET", day, "IN", 7m, false));
        Assert.Equal(1L, Sql("SELECT count(*) FROM punch WHERE employee_id = @p0 AND punch_time = @p1 AND in_or_out = 'IN' AND job_code = 7", id, day));
        Assert.Equal(10, da.Punch(id, userName, "SECRET", locked, "IN", 0m, false));
        // The latest punch is IN, so another IN yields 40 unless ignoreDoubleClock is set.
        Assert.Equal(40, da.Punch(id, userName, "SECRET", day.AddHours(1), "IN", 0m, false));
        Assert.Equal(1, da.Punch(id, userName, "SECRET", day.AddHours(1), "IN", 0m, true));
        Assert.Equal(1, da.Punch(id, userName, "SECRET", day.AddHours(2), "OUT", 0m, false));
    }
}
