using System.Data.Common;
using System.IO;
using TELRAVIK.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>A fresh SQLite file made from the library's schema.sql, through the program's "Default" source.</summary>
    public static class TestDatabase
    {
        public static void Reset()
        {
            File.Delete("telravik-test.db");
            foreach (string statement in File.ReadAllText("schema.sql").Split(';'))
                if (statement.Trim().Length > 0)
                    Run(statement);
        }

        /// <summary>Runs one statement with its values as parameters @p0, @p1…, giving the first column of the first row.</summary>
        public static object Run(string sql, params object[] values)
        {
            using (DbConnection connection = DbSources.Default.Open())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    parameter.Value = values[i];
                    command.Parameters.Add(parameter);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
