// Stand-in for SQL Server: no SQL Server runs here, so the controller's SqlClient types
// are pointed at Mono.Data.Sqlite, and the database is the SQLite file in App_Data.
global using SqlConnection = Mono.Data.Sqlite.SqliteConnection;
global using SqlCommand = Mono.Data.Sqlite.SqliteCommand;
global using SqlDataReader = Mono.Data.Sqlite.SqliteDataReader;
