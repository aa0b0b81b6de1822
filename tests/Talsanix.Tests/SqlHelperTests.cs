/*
 * Checks SqlHelper's execute methods against SQL Server. It covers the column types returned, rows
 * affected, scalar and string reads with their null cases, and parameter name handling. It also
 * covers stored procedure outputs and return values, and how errors surface. Each test makes a
 * fresh table through NewTable, so its writes never touch the seed rows; the tables are left in
 * place afterwards. The Database collection keeps these tests from running in parallel with the
 * other database tests.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// SqlHelper against the SQL Server stand-in: every job's SQL goes through these members.
    /// </summary>
    [Collection("Database")]
    public class SqlHelperTests
    {
        /// <summary>A table of this test's own, so the seed data stays as the other tests expect it.</summary>
        private static string NewTable()
        {
            // T_Helper followed by the first eight hex digits of a new Guid, so each call gives a
            // distinct name.
            string name = "T_Helper" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // ExecuteNonQuery gives -1 for create table, as SQL Server reports no affected rows
            // for DDL; made is filled by getdate() when an insert omits it.
            Assert.Equal(-1, SqlHelper.ExecuteNonQuery("create table " + name + " (id int identity(1,1) primary key, code nvarchar(20) not null, " +
                "price decimal(18,2) null, qty float null, made datetime null default getdate(), ok bit null)"));
            return name;
        }

        [Fact]
        public void ExecuteDataTableAndDataSet_GiveTheColumnTypesOfSqlServer()
        {
            string t = NewTable();
            SqlHelper.ExecuteNonQuery("insert into " + t + " (code, price, qty, ok) values (N'甲', 12.5, 2.25, 1)");

            // No parameters here: the SQL is run as plain text.
            DataTable dt = SqlHelper.ExecuteDataTable("select * from " + t);
            Assert.Equal(typeof(int), dt.Columns["id"].DataType);
            // decimal(18,2) keeps its scale, so 12.5 comes back as 12.50.
            Assert.Equal("12.50", dt.Rows[0]["price"].ToString());
            // A float column maps to double.
            Assert.Equal(2.25, (double)dt.Rows[0]["qty"]);
            // made came from the column default, so only its date part is compared, keeping the
            // check independent of the clock's time.
            Assert.Equal(DateTime.Today, ((DateTime)dt.Rows[0]["made"]).Date);
            Assert.True((bool)dt.Rows[0]["ok"]);

            // Two result sets give two tables; expressions are typed as SQL Server types them.
            DataSet ds = SqlHelper.ExecuteDataSet("select count(*) n from " + t + " select getdate() d, sum(price) s, 'x' + code c from " + t + " group by code");
            Assert.Equal(2, ds.Tables.Count);
            // count(*) is int, so the boxed value equals 1.
            Assert.Equal(1, ds.Tables[0].Rows[0]["n"]);
            Assert.IsType<DateTime>(ds.Tables[1].Rows[0]["d"]);
            // sum over a decimal(18,2) column stays decimal.
            Assert.Equal(12.50m, ds.Tables[1].Rows[0]["s"]);
            Assert.Equal("x甲", ds.Tables[1].Rows[0]["c"]);

            // A statement without a result set leaves the DataSet empty, and ExecuteDataTable throws.
            Assert.ThrowsAny<Exception>(() => SqlHelper.ExecuteDataTable("update " + t + " set qty = 0 where 1 = 0"));
        }

        [Fact]
        public void ExecuteNonQuery_ReturnsTheRowsAffected()
        {
            string t = NewTable();
            // Two inserts in one batch add up to 2 rows affected.
            Assert.Equal(2, SqlHelper.ExecuteNonQuery("insert into " + t + " (code) values ('a') insert into " + t + " (code) values ('b')"));
            Assert.Equal(2, SqlHelper.ExecuteNonQuery("update " + t + " set price = 1"));
            // 'A' deletes the 'a' row: the comparison here ignores case, and exactly one row
            // matches.
            Assert.Equal(1, SqlHelper.ExecuteNonQuery("delete from " + t + " where code = 'A'"));
        }

        [Fact]
        public void ExecuteScalarStringAndObject_CoverNullDBNullAndMissingRows()
        {
            string t = NewTable();
            SqlHelper.ExecuteNonQuery("insert into " + t + " (code) values ('a')");
            // @@IDENTITY comes back as a decimal, hence 1m; the new table's identity starts at 1.
            Assert.Equal(1m, SqlHelper.ExecuteScalar("select @@IDENTITY"));
            // The CommandType overload with a SqlParameter; 'A' again matches 'a', and count is
            // int.
            Assert.Equal(1, SqlHelper.ExecuteScalar(CommandType.Text, "select count(*) from " + t + " where code = @c", new SqlParameter("@c", "A")));

            string sql = "select * from " + t + " where code = 'a'";
            Assert.Equal("a", SqlHelper.ExecuteString("code", sql));
            // A database NULL: DBNull from ExecuteObject, "" from ExecuteString.
            Assert.Equal(DBNull.Value, SqlHelper.ExecuteObject("price", sql));
            Assert.Equal("", SqlHelper.ExecuteString("price", sql));
            // No row, an unknown field or a SQL error: null, and "".
            Assert.Null(SqlHelper.ExecuteObject("code", "select * from " + t + " where 1 = 0"));
            Assert.Null(SqlHelper.ExecuteObject("nosuchfield", sql));
            // A missing table is swallowed here and gives null, whereas ExecuteDataTable throws
            // for the same SQL in the error test below.
            Assert.Null(SqlHelper.ExecuteObject("code", "select * from NoSuchTable"));
            Assert.Equal("", SqlHelper.ExecuteString("code", "select * from " + t + " where 1 = 0"));
        }

        [Fact]
        public void ParameterizedCalls_TrimNamesCompareWithoutCaseAndReuseTheirParameters()
        {
            string t = NewTable();
            // The project passes names with trailing spaces, e.g. "@TypeID ".
            var code = new SqlParameter("@code ", "Ab");
            var price = new SqlParameter("@price", 9.99m);
            Assert.Equal(1, SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into " + t + " (code, price) values (@code, @price)", code, price));
            // ExecuteNonQuery clears the command's parameters, so the same objects can go to the next call.
            Assert.Equal(1, SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into " + t + " (code, price) values (@code, @price)", code, price));

            // The overload without CommandType also takes parameters; 'AB' matches both 'Ab' rows
            // regardless of case.
            DataTable dt = SqlHelper.ExecuteDataTable("select code, price from " + t + " where code = @code", new SqlParameter("@code", "AB"));
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(9.99m, dt.Rows[0]["price"]);
            // ExecuteString formats the decimal with its two places; like 'a%' matches 'Ab'.
            Assert.Equal("9.99", SqlHelper.ExecuteString("price", "select price from " + t + " where code like @p", new SqlParameter("@p", "a%")));
        }

        [Fact]
        public void StoredProcedure_GivesOutputParameterReturnValueAndResultSet()
        {
            string t = NewTable();
            SqlHelper.ExecuteNonQuery("insert into " + t + " (code, price) values ('a', 3)");
            // When no row has the code, the procedure sets @msg and returns -1. Otherwise it sets
            // @total to twice the summed price and @msg to the row count, selects the rows and
            // returns the count. With the one 'a' row at price 3, that gives total 6, a message
            // for one row and a return of 1.
            SqlHelper.ExecuteNonQuery("create procedure " + t + "_get @code varchar(20), @total decimal(18,2) output, @msg nvarchar(50) = N'无' output as\n" +
                "begin\n declare @n int\n select @n = count(*) from " + t + " where code = @code\n" +
                " if not exists (select 1 from " + t + " where code = @code)\n begin\n  set @msg = N'没有' + @code\n  return -1\n end\n" +
                " else\n  select @total = sum(price) * 2 from " + t + " where code = @code\n" +
                " set @msg = N'共' + convert(varchar(10), @n) + N'条'\n select id, code from " + t + " where code = @code\n return @n\nend");

            // Precision and Scale match the procedure's decimal(18,2) so the output keeps its two
            // decimal places.
            var total = new SqlParameter("@total", SqlDbType.Decimal) { Direction = ParameterDirection.Output, Precision = 18, Scale = 2 };
            var msg = new SqlParameter("@msg", SqlDbType.NVarChar, 50) { Direction = ParameterDirection.Output };
            // A ReturnValue parameter receives the procedure's return code; its name is not
            // matched against the procedure.
            var ret = new SqlParameter("@ret", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue };
            // The bracketed name is accepted, and the DataSet overload names the result table
            // 'rows'; 'A' finds the 'a' row.
            DataSet ds = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "[" + t + "_get]", "rows", new SqlParameter("@code", "A"), total, msg, ret);
            Assert.Equal(1, ds.Tables["rows"].Rows.Count);
            Assert.Equal(6m, total.Value);
            Assert.Equal("共1条", msg.Value);
            Assert.Equal(1, ret.Value);

            // New output objects, so the assertions below read only this call's values.
            msg = new SqlParameter("@msg", SqlDbType.NVarChar, 50) { Direction = ParameterDirection.Output };
            ret = new SqlParameter("@ret", SqlDbType.Int) { Direction = ParameterDirection.ReturnValue };
            // A schema-qualified name also works; zz has no rows, so the procedure takes its
            // return -1 path.
            SqlHelper.ExecuteNonQuery(CommandType.StoredProcedure, "dbo." + t + "_get", new SqlParameter("@code", "zz"), msg, ret);
            Assert.Equal("没有zz", msg.Value);
            Assert.Equal(-1, ret.Value);

            // The overload with name and value arrays pairs them up to the shorter array.
            ds = SqlHelper.ExecuteDataSet(t + "_get", "list", new[] { "@code ", "@total", "@extra" }, new object[] { "a", 0m });
            // Only @code and @total get values and @extra is dropped; the trailing space in '@code
            // ' still binds.
            Assert.Equal("a", ds.Tables["list"].Rows[0]["code"]);

            // exec in a batch, as 005 calls its configured procedure.
            Assert.Equal(1, SqlHelper.ExecuteDataTable(string.Format(" exec {0} {1},'{2}' ", t + "_get", "'a'", "0")).Rows.Count);
        }

        [Fact]
        public void SqlError_ThrowsSqlExceptionAndTheConnectionStaysUsable()
        {
            string t = NewTable();
            // The column is added once, so the identical add on the next line must fail.
            SqlHelper.ExecuteNonQuery("alter table " + t + " add DnsHostEntry varchar(50)");
            // The SqlException reaches the caller unwrapped, with SQL Server's error Number.
            var e = Assert.Throws<SqlException>(() => SqlHelper.ExecuteNonQuery("alter table " + t + " add DnsHostEntry varchar(50)"));
            Assert.Equal(2705, e.Number);
            Assert.Equal(208, Assert.Throws<SqlException>(() => SqlHelper.ExecuteDataTable("select * from NoSuchTable")).Number);
            // After both errors the helper still runs queries; the table is empty, so count is 0.
            Assert.Equal(0, SqlHelper.ExecuteScalar("select count(*) from " + t));
        }
    }
}
