using System;
using System.Configuration;
using System.Web.UI.WebControls;
using Npgsql;

namespace Lorvirel.TimeStation
{
    /// <summary>
    /// The station's database, PostgreSQL, reached through the connection string named TimeStation.
    /// </summary>
    public class TimeStationDataAccess
    {
        private readonly string connectionString = ConfigurationManager.ConnectionStrings["TimeStation"].ConnectionString;

        /// <summary>
        /// Opens a connection and prepares sql, whose @p0, @p1, ... take values in order.
        /// </summary>
        private NpgsqlCommand Command(string sql, params object[] values)
        {
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i]);
            return command;
        }

        private object Scalar(string sql, params object[] values)
        {
            using (NpgsqlCommand command = Command(sql, values))
            using (command.Connection)
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// The database server's current local time.
        /// </summary>
        public DateTime GetServerTime()
        {
            return (DateTime)Scalar("SELECT LOCALTIMESTAMP");
        }

        /// <summary>
        /// True only while a time clock key has an expiration date on or after serverTime's date.
        /// </summary>
        public bool IsTimeClockKeyValid(DateTime serverTime)
        {
            return (long)Scalar("SELECT count(*) FROM time_clock_key WHERE expiration_date >= @p0", serverTime.Date) > 0;
        }

        /// <summary>
        /// The EmployeeID whose user name and password match, with its display name; 0 and "" when none does.
        /// </summary>
        public int GetEmployeeId(string userName, string password, out string displayName)
        {
            using (NpgsqlCommand command = Command("SELECT employee_id, display_name FROM employee WHERE user_name = @p0 AND password = @p1", userName, password))
            using (command.Connection)
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    displayName = reader.GetString(1);
                    return reader.GetInt32(0);
                }
            }
            displayName = "";
            return 0;
        }

        /// <summary>
        /// Fills list with the employee's job codes in effect on currentDate: text the description, value the code.
        /// </summary>
        public void LoadJobCodes(decimal employeeId, DateTime currentDate, ListControl list)
        {
            list.Items.Clear();
            using (NpgsqlCommand command = Command("SELECT code, description FROM job_code WHERE employee_id = @p0 AND start_date <= @p1 AND (end_date IS NULL OR end_date >= @p1) ORDER BY code", employeeId, currentDate.Date))
            using (command.Connection)
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    list.Items.Add(new ListItem(reader.GetString(1), reader.GetDecimal(0).ToString()));
            }
        }

        /// <summary>
        /// Stores a punch and returns 1, or refuses it: 2 for credentials that are not the employee's, 10 for a
        /// date within a time card run, 40 for the same IN or OUT as the latest punch unless ignoreDoubleClock.
        /// </summary>
        public int Punch(decimal employeeId, string userName, string password, DateTime punchTime, string inOrOut, decimal jobCode, bool ignoreDoubleClock)
        {
            if ((long)Scalar("SELECT count(*) FROM employee WHERE employee_id = @p0 AND user_name = @p1 AND password = @p2", employeeId, userName, password) == 0)
                return 2;
            if ((long)Scalar("SELECT count(*) FROM time_card_run WHERE @p0 BETWEEN start_date AND end_date", punchTime.Date) > 0)
                return 10;
            if (!ignoreDoubleClock && inOrOut.Equals(Scalar("SELECT in_or_out FROM punch WHERE employee_id = @p0 ORDER BY punch_time DESC LIMIT 1", employeeId)))
                return 40;
            Scalar("INSERT INTO punch (employee_id, punch_time, in_or_out, job_code) VALUES (@p0, @p1, @p2, @p3)", employeeId, punchTime, inOrOut, jobCode);
            return 1;
        }
    }
}
