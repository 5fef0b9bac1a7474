// Stand-in for the SQLite helper the scripts call; it hands on to Microsoft.Data.Sqlite. The
// database file beside the program is made from the SQL text of the same name on first open.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

public class SqliteDatabase
{
    readonly string path;

    public SqliteDatabase(string dbName)
    {
        path = Path.Combine(AppContext.BaseDirectory, dbName);
        if (!File.Exists(path))
            ExecuteQuery(File.ReadAllText(Path.ChangeExtension(path, ".sql")));
    }

    public DataTable ExecuteQuery(string query)
    {
        var table = new DataTable();
        using var connection = new SqliteConnection("Data Source=" + path);
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = query;
        using var reader = command.ExecuteReader();
        do
        {
            while (reader.Read())
            {
                var row = new DataRow();
                for (int i = 0; i < reader.FieldCount; i++)
                    row[reader.GetName(i)] = reader.GetValue(i) switch { long number => (int)number, var value => value };
                table.Rows.Add(row);
            }
        } while (reader.NextResult());
        return table;
    }
}

public class DataTable
{
    public List<DataRow> Rows = new List<DataRow>();
}

public class DataRow : Dictionary<string, object>
{
}
