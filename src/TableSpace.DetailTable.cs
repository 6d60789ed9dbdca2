/*
 * Renders database file space figures as the header and body of an HTML table. GetTableSpaceJson
 * picks a connection string and query by the configured DbType, reads one row per data file and
 * hand-builds a JSON array of objects keyed like Rows. RenderTableSpaceDetailTable parses that
 * array, adds a usage percentage from MemoryUsage and fixed placeholder text for the other
 * columns, then writes th and td markup in Rows key order. Any exception raised while the renderer
 * runs, including in the query, is logged and turns the output into an empty string.
 */
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

public partial class TableSpace : System.Web.UI.Page
{
    /// <summary>
    /// Keys are the JSON property names each row carries, and their order is the column order; the
    /// renderer prints the key itself as the th text, so the Chinese values are not read by the
    /// code here.
    /// </summary>
    protected Dictionary<string, string> Rows = new Dictionary<string, string>() { 
            { "spaceColumn", "表空间"},
            { "conentColumn", "位置"},
            { "sizeColumn", "剩余空间（MB）"},
            { "unitColumn", "表空间占用（MB）"},
            { "scaleColumn", "空间使用率"},
            { "useColumn", "剩余可用空间"},
            { "designColumn", "创建时间"},
            { "masterColumn", "是否扩展"},
            { "statusColumn", "状态"}
        };
    protected string RenderTableSpaceDetailTable()
    {
        var rel = Request["rel"];
        try
        {
            JArray tableSpaces = JArray.Parse(GetTableSpaceJson());
            foreach (JObject o in tableSpaces.Children())
            {
                // sizeColumn is a JSON string; Convert.ToInt32 parses it through the token's
                // IConvertible implementation, and an empty or non-numeric value throws into the
                // catch below, blanking the whole table.
                int size = Convert.ToInt32(o["sizeColumn"]);
                int unit;
                // unitColumn is empty when the query returned NULL, so TryParse fails and the
                // usage cell stays blank instead of calling MemoryUsage; for example, size 300
                // with unit 400 gives "25%".
                o["scaleColumn"] = int.TryParse((string)o["unitColumn"], out unit) ? MemoryUsage(size, unit) : "";
                // The remaining columns get fixed placeholder labels, the same on every row, so
                // every key in Rows has a value to print.
                o["useColumn"] = "剩余可用空间";
                o["designColumn"] = "当前时间";
                o["masterColumn"] = "是否扩展";
                o["statusColumn"] = "状态";
            }
            var json = new JObject();
            // The header list is the Rows keys, and the td lookup below indexes each row by these
            // same keys, so properties not listed here, such as derColumn, never appear in the
            // table.
            json["headers"] = new JArray(from p in Rows
                                         select p.Key);
            json["rows"] = tableSpaces;
            // Serialising and reparsing as dynamic lets the loops index rows and headers and read
            // Count without JToken casts; the content is unchanged.
            dynamic obj = JsonConvert.DeserializeObject(json.ToString());
            StringBuilder sb = new StringBuilder();
            int rowCount = 0;
            // With zero rows the loop below never runs, so besides this script only the opening
            // thead and tr and the closing tbody are written; the script puts a no-data message
            // into the warning_msg element, removes its hide class and adds alert-success.
            if (obj.rows.Count == 0)
            {
                sb.Append("<script>");
                sb.Append("$(\"#warning_msg\").html(\"" + "没有告警数据" + "\");$(\"#warning_msg\").removeClass(\"hide\");$(\"#warning_msg\").addClass(\"alert-success\");");
                sb.Append("</script>");
            }
            sb.Append("<thead id=\"newData_th\">");
            sb.Append("<tr>");
            // Header cells are written only while handling the first row, which then closes the
            // header and opens the body; each row, including the first, then adds one td per
            // header.
            for (int i = 0; i < obj.rows.Count; i++)
            {
                for (int j = 0; j < obj.headers.Count; j++)
                {
                    if (i == 0)
                    {
                        sb.Append("<th>" + obj.headers[j].ToString() + "</th>");
                    }
                }
                rowCount++;
                if (i == 0)
                {
                    sb.Append("</tr>");
                    sb.Append("</thead>");
                    sb.Append("<tbody id=\"newData_body\">");
                }
                sb.Append("<tr>");
                if (obj.rows.Count > 0)
                {
                    for (int j = 0; j < obj.headers.Count; j++)
                    {
                        sb.Append("<td>" + obj.rows[i][obj.headers[j].ToString()] + "</td>");
                    }         
                }
                sb.Append("</tr>");
            }
            sb.Append("</tbody>");
            return sb.ToString();
        }
        catch (Exception e)
        {
            // Logging and returning an empty string means a failed query, malformed JSON or bad
            // number leaves the page with no table content instead of propagating the exception.
            BLogger.SELog.Error(e);
            return "";
        }
    }
    /// <summary>
    /// Returns the share of unit left over after size as a percentage, computed in float as (unit -
    /// size) * 100 / unit. For example, size 300 and unit 400 give 25 and "25%"; a size above unit
    /// gives a negative figure, and unit 0 gives NaN or infinity text rather than an exception. The
    /// number is formatted with the current culture.
    /// </summary>
    protected string MemoryUsage(int size,int unit)
    {
        var differ = unit - size;
        var per = 100 * (float)differ / unit;
        if (per < 5)
        {
            return per.ToString() + "%";
        }
        else
        {
            return per.ToString() + "%";
        }
    }
    /// <summary>
    /// Opens its own connection for each call and returns the JSON text; the query, connection
    /// string and size scaling all depend on the configured DbType.
    /// </summary>
    protected string GetTableSpaceJson()
    {
        ConfigEntity config = Config.GetConfigInfoSingle();
        if (config.DbType == DbType.Sqlserver)
        {
            // Only the first comma-separated host is used, with port 1433 and the master catalog;
            // the query reads server-wide views, so no application database is named.
            string[] hosts = config.DbHosts.Split(',');
            string strDBIp = hosts[0];
            string strDBUser = config.DbUserName;
            string strDBPasswd = config.DbPassWord;
            String connStr = "Data Source=" + strDBIp + ",1433;Network Library=DBMSSOCN;Initial Catalog=master;User ID=" + strDBUser + ";Password=" + strDBPasswd;
            using (SqlConnection myConnection = new SqlConnection())
            {

                myConnection.ConnectionString = connStr;
                StringBuilder sb = new StringBuilder();
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = myConnection;
                // Returns one row per file of each online database (state 0). Column 0 is the
                // database name, 1 the physical path, and 2 the size in MB, since sys.master_files
                // counts 8 KB pages (1300 pages / 128 = 10.16, truncated to 10 by the bigint
                // convert). Column 3 is the same MB figure, or NULL when max_size is -1 or
                // 268435456. Because column 3 equals column 2 whenever it is not NULL, MemoryUsage
                // yields "0%" on this path unless both are 0. The inner join keeps only files
                // whose physical_name equals a volume mount point from sys.dm_os_volume_stats.
                myCommand.CommandText = "select name=d.name,datafile=mf.physical_name,sizeMB=convert(bigint,mf.size/128.0),unitMB=convert(bigint,case when mf.max_size=-1 or mf.max_size=268435456  then null else mf.size/128.0 end),data_dir.spacename from sys.databases d Left Join(select database_id,physical_name,size,max_size from sys.master_files)mf ON (d.database_id = mf.database_id) inner join(select volume_mount_point, cast(total_bytes / 1048576.0 as decimal(10,0)) as totalspace, cast(available_bytes / 1048576.0 as decimal(10,0)) as availablespace from sys.dm_os_volume_stats(db_id('master'), 1))as data_dir on mf.physical_name = data_dir.volume_mount_point where d.state = 0";
                using (SqlDataReader myReader = myCommand.ExecuteReader())
                {

                    StringBuilder dt = new StringBuilder();
                    dt.Append("<script>");
                    List<ChartModel> newlist = new List<ChartModel>();
                    string[] sizes = new string[50];
                    string[] arraybb = new string[50];
                    string[] arrayccc = new string[50];
                    // index is normally 0 only until the first row has been handled, since a new
                    // group resets it and increments it to 1 at once, so only the first row goes
                    // through the try branch.
                    int index = 0;
                    int totalSize = 0;
                    int fileCount = 0;
                    string spaceName = "";
                    StringBuilder SBTableSpace = new StringBuilder();
                    SBTableSpace.Append("[");
                    // All three branches append an identical JSON object from columns 0 to 3 with
                    // an empty derColumn, each followed by a comma, the last one included; they
                    // differ only in how index, spaceName and sizes are updated.
                    while (myReader.Read())
                    {
                        if (index == 0)
                        {
                            // An exception on the first row is swallowed; if it came before
                            // index++, the next row is again treated as first, and any text
                            // already appended for the failed row stays in the output.
                            try
                            {
                                sizes[index] = myReader[2].ToString();
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                SBTableSpace.Append("\"sizeColumn\":\"" + myReader[2].ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + myReader[3].ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                            catch { }
                        }
                        else
                        {
                            // The name is compared with the previous row only, and the query has
                            // no ORDER BY, so non-adjacent rows of one database each start a new
                            // group with index back at 1.
                            if (spaceName != myReader[0].ToString())
                            {
                                for (index = 0; index < 50; index++)
                                {
                                    if (sizes[index] != null)
                                    {
                                        totalSize = totalSize + Convert.ToInt32(sizes[index]);
                                    }
                                }
                                for (index = 0; index < 50; index++)
                                {
                                    arrayccc[index] = null;
                                }
                                index = 0;
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                SBTableSpace.Append("\"sizeColumn\":\"" + myReader[2].ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + myReader[3].ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                            else
                            {
                                // For the same database as the previous row, its size goes to the
                                // next slot of the 50-slot array. A 51st consecutive row for one
                                // database indexes past the array and throws outside any try, so
                                // the renderer's catch blanks the table.
                                sizes[index] = myReader[2].ToString();
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                SBTableSpace.Append("\"sizeColumn\":\"" + myReader[2].ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + myReader[3].ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                        }
                    }
                    for (index = 0; index < 50; index++)
                    {
                        if (sizes[index] != null)
                        {
                            totalSize = totalSize + Convert.ToInt32(sizes[index]);
                        }
                    }
                    // The closing bracket follows the last object's trailing comma. The explicit
                    // Close calls run only on success; the using blocks dispose the reader and
                    // connection if anything above throws.
                    SBTableSpace.Append("]");
                    myReader.Close();
                    myConnection.Close();
                    return SBTableSpace.ToString();
                }
            }
        }
        else
        {
            // For any DbType other than Sqlserver, DbHosts is used whole as the server and DbName
            // as the database, and the connection is still a SqlConnection.
            string connStr = "Server=" + config.DbHosts + ";Database=" + config.DbName + ";User ID=" + config.DbUserName + ";Password=" + config.DbPassWord + ";Charset=utf8;";
            using (SqlConnection myConnection = new SqlConnection())
            {

                myConnection.ConnectionString = connStr;
                StringBuilder sb = new StringBuilder();
                myConnection.Open();

                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = myConnection;
                // Lists the files of five fixed databases from the sysdatabases and sysaltfiles
                // views; column 2 is the literal '/' and column 3 a single space, with the logical
                // file name in column 4.
                myCommand.CommandText = "select 'master' as name, file.filename as datafile, '/' as size, ' ' as other, file.name as filename from master..sysdatabases db,master..sysaltfiles file where db.dbid=file.dbid and db.name='master' " +
"union all select 'model' as name, file.filename as datafile, '/' as size, ' ' as other, file.name as filename from model..sysdatabases db,model..sysaltfiles file where db.dbid=file.dbid and db.name='model' " +
"union all select 'msdb' as name, file.filename as datafile, '/' as size, ' ' as other, file.name as filename from msdb..sysdatabases db,msdb..sysaltfiles file where db.dbid=file.dbid and db.name='msdb' " +
"union all select 'tempdb' as name, file.filename as datafile, '/' as size, ' ' as other, file.name as filename from tempdb..sysdatabases db,tempdb..sysaltfiles file where db.dbid=file.dbid and db.name='tempdb' " +
"union all select 'ChargeDB' as name, file.filename as datafile, '/' as size, ' ' as other, file.name as filename from ChargeDB..sysdatabases db,ChargeDB..sysaltfiles file where db.dbid=file.dbid and db.name='ChargeDB'";
                using (SqlDataReader myReader = myCommand.ExecuteReader())
                {

                    StringBuilder dt = new StringBuilder();
                    dt.Append("<script>");
                    List<ChartModel> newlist = new List<ChartModel>();
                    string[] sizes = new string[50];
                    string[] arraybb = new string[50];
                    string[] arrayccc = new string[50];
                    int index = 0;
                    int totalSize = 0;
                    int fileCount = 0;
                    string spaceName = "";
                    StringBuilder SBTableSpace = new StringBuilder();
                    SBTableSpace.Append("[");
                    while (myReader.Read())
                    {
                        if (index == 0)
                        {
                            try
                            {
                                sizes[index] = myReader[2].ToString();
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                // Columns 2 and 3 are converted to long and divided by 1024 and
                                // then by 10 with integer truncation, so 204800 becomes 200 and
                                // then 20. A value Convert.ToInt64 cannot parse throws; this try
                                // swallows it on the first row, while the later branches pass it
                                // to the renderer's catch.
                                SBTableSpace.Append("\"sizeColumn\":\"" + (Convert.ToInt64(myReader[2]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + (Convert.ToInt64(myReader[3]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                            catch { }
                        }
                        else
                        {
                            // This uses the same grouping rule as the Sql Server path: only
                            // adjacent rows with the same name share a group.
                            if (spaceName != myReader[0].ToString())
                            {
                                for (index = 0; index < 50; index++)
                                {
                                    if (sizes[index] != null)
                                    {
                                        totalSize = totalSize + Convert.ToInt32(sizes[index]);
                                    }
                                }
                                for (index = 0; index < 50; index++)
                                {
                                    arrayccc[index] = null;
                                }
                                index = 0;
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                SBTableSpace.Append("\"sizeColumn\":\"" + (Convert.ToInt64(myReader[2]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + (Convert.ToInt64(myReader[3]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                            else
                            {
                                // Unlike the first row, which stores the raw column text, this
                                // stores the scaled figure; it is still limited to 50 slots.
                                sizes[index] = (Convert.ToInt64(myReader[2]) / 1024 / 10).ToString();
                                spaceName = myReader[0].ToString();
                                index++;
                                fileCount++;
                                SBTableSpace.Append("{");
                                SBTableSpace.Append("\"spaceColumn\":\"" + myReader[0].ToString() + "\",");
                                SBTableSpace.Append("\"conentColumn\":\"" + myReader[1].ToString() + "\",");
                                SBTableSpace.Append("\"sizeColumn\":\"" + (Convert.ToInt64(myReader[2]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"unitColumn\":\"" + (Convert.ToInt64(myReader[3]) / 1024 / 10).ToString() + "\",");
                                SBTableSpace.Append("\"derColumn\":\"\"");
                                SBTableSpace.Append("},");
                            }
                        }
                    }
                    for (index = 0; index < 50; index++)
                    {
                        if (sizes[index] != null)
                        {
                            totalSize = totalSize + Convert.ToInt32(sizes[index]);
                        }
                    }
                    SBTableSpace.Append("]");
                    myReader.Close();
                    myConnection.Close();
                    return SBTableSpace.ToString();
                }
            }
        }
    }
}
