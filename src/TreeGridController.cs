/*
 * Serves a tree grid of tasks kept in the GanttData1 table. Index reads every row and hands the
 * table to Data.GetParentTableRows to build the view's data source. Update, Add and Delete each
 * open their own connection from the DefaultConnection setting, run one parameterized statement
 * and close, so they share no state and can be called in any order. Rows are matched by TaskId,
 * and a null ParentId or Predecessor is stored as "0" or an empty string.
 */
using MVCsampleSQL.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Management;
using System.Web.Mvc;
using MVCsampleSQL;
using System.Web.Hosting;
using System.Web.Configuration;

namespace MVCsampleSQL.Controllers
{
    public class TreeGridController : Controller
    {
        private string connectionString;
        /// <summary>
        /// Filled by Index with the rows from Data.GetParentTableRows, which also become
        /// ViewBag.dataSource.
        /// </summary>
        List<TaskData> ParentTable;
        List<TaskData> ChildTable;
             
        public ActionResult Index()
        {
            
            connectionString = String.Format("Data Source=(LocalDB)\\v11.0;AttachDbFilename=" + Server.MapPath("App_Data") + "\\GanttDataSource.mdf;Integrated Security=True;Connect Timeout=30"); // Use this for .mdf
            

            SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString); // Use this for .mdf
            cn.Open();
            // Reads the whole table with no filter or ordering. DataTable.Load consumes the reader
            // before the connection is closed below.
            SqlCommand cmd = new SqlCommand("SELECT * FROM GanttData1", cn);
            SqlDataReader RdrObj = cmd.ExecuteReader();
            DataTable table = new DataTable();
            table.Load(RdrObj);
            cn.Close();

            Data obj = new Data();
            // How rows are grouped into parents is decided inside Data. The controller only passes
            // it the full table.
            ParentTable =  obj.GetParentTableRows(table);
            ViewBag.dataSource = ParentTable;

            return View();
        }

        [HttpPost]
        public ActionResult Update(TaskData Task)
        {
            // Cost is derived from Progress, which arrives as text, so a Progress of "40" gives a
            // Cost of 4000. A non-integer such as "40.5", or a null Progress, makes int.Parse
            // throw before any database work, and the row is left unchanged.
            Task.Cost = int.Parse(Task.Progress) * 100;
            connectionString = String.Format("Data Source=(LocalDB)\\v11.0;AttachDbFilename=" + Server.MapPath("App_Data") + "\\GanttDataSource.mdf;Integrated Security=True;Connect Timeout=30"); // Use this for .mdf
            // @TaskId and @Id are bound to the same value, so the statement rewrites the other
            // columns of the matching row but cannot move a row to a new id.
            string sqlExpression = "UPDATE GanttData1 SET TaskId=@TaskId, " +
               "TaskName=@TaskName,StartDate=@StartDate,EndDate=@EndDate,Duration=@Duration,Progress=@Progress,ParentId=@ParentId,Predecessor=@Predecessor,Cost=@Cost"
               + " WHERE TaskId = @Id";
            using SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString); // Use this for .mdf
            cn.Open();
            using (SqlCommand cmd = new SqlCommand(sqlExpression, cn))
            {
                cmd.Parameters.AddWithValue("@TaskName", Task.TaskName);
                cmd.Parameters.AddWithValue("@Duration", Task.Duration);                
                cmd.Parameters.AddWithValue("@StartDate", Task.StartDate);
                cmd.Parameters.AddWithValue("@TaskId", Task.TaskId);
                cmd.Parameters.AddWithValue("@EndDate", Task.EndDate);
                cmd.Parameters.AddWithValue("@Progress", Task.Progress);
                cmd.Parameters.AddWithValue("@Cost", Task.Cost);
                cmd.Parameters.AddWithValue("@Id", Task.TaskId);
                // A parameter whose Value is a plain null is reported as not supplied when the
                // command runs, so its value is replaced with "0". A task without a parent is
                // therefore stored under parent 0.
                if (Task.ParentId == null)
                {
                    cmd.Parameters.AddWithValue("@ParentId", Task.ParentId).Value = "0";
                }
                else
                {
                    cmd.Parameters.AddWithValue("@ParentId", Task.ParentId);
                }
                // A missing predecessor is stored as an empty string rather than NULL.
                if (Task.Predecessor == null)
                {
                    cmd.Parameters.AddWithValue("@Predecessor", Task.Predecessor).Value = "";
                }
                else
                {
                    cmd.Parameters.AddWithValue("@Predecessor", Task.Predecessor);
                }                
                
                cmd.ExecuteNonQuery();
            }
            cn.Close();
            // Echoes the posted task back, including the Cost computed above, so the client sees
            // the value that was written.
            return Json(Task, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Unlike Update, Add does not derive Cost and inserts whatever Cost the client posted.
        /// TaskId also comes from the request, so whether a duplicate id is rejected depends on the
        /// table itself.
        /// </summary>
        [HttpPost]
        public void Add(TaskData Task)
        {
            String sqlExpression = "INSERT INTO GanttData1 ([TaskName],[TaskId],[StartDate],[EndDate],[Duration],[Progress],[ParentId],[Predecessor],[Cost])" +
                "VALUES(@TaskName,@TaskId,@StartDate,@EndDate,@Duration,@Progress,@ParentId,@Predecessor,@Cost)";
            connectionString = String.Format("Data Source=(LocalDB)\\v11.0;AttachDbFilename=" + Server.MapPath("App_Data") + "\\GanttDataSource.mdf;Integrated Security=True;Connect Timeout=30"); // Use this for .mdf
            using SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString); // Use this for .mdf
            cn.Open();
            using (SqlCommand cmd = new SqlCommand(sqlExpression, cn))
            {
                cmd.Parameters.AddWithValue("@TaskName", Task.TaskName);
                cmd.Parameters.AddWithValue("@Duration", Task.Duration);                
                cmd.Parameters.AddWithValue("@StartDate", Task.StartDate);
                cmd.Parameters.AddWithValue("@TaskId", Task.TaskId);
                cmd.Parameters.AddWithValue("@EndDate", Task.EndDate);
                cmd.Parameters.AddWithValue("@Progress", Task.Progress);
                cmd.Parameters.AddWithValue("@Cost", Task.Cost);
                // Uses the same null handling as Update, so added and updated rows store missing
                // parents and predecessors the same way.
                if (Task.ParentId == null)
                {
                    cmd.Parameters.AddWithValue("@ParentId", Task.ParentId).Value = "0";
                }
                else
                {
                    cmd.Parameters.AddWithValue("@ParentId", Task.ParentId);
                }
                if (Task.Predecessor == null)
                {
                    cmd.Parameters.AddWithValue("@Predecessor", Task.Predecessor).Value = "";
                }
                else
                {
                    cmd.Parameters.AddWithValue("@Predecessor", Task.Predecessor);
                }   
                cmd.ExecuteNonQuery();
            }
            cn.Close();            
        }

        /// <summary>
        /// Removes every row whose TaskId matches the posted one. An unknown id removes nothing and
        /// raises no error. The statement does not touch rows that name this task as their
        /// ParentId.
        /// </summary>
        [HttpPost]
        public void Delete(TaskData Task)
        {
            connectionString = String.Format("Data Source=(LocalDB)\\v11.0;AttachDbFilename=" + Server.MapPath("App_Data") + "\\GanttDatabase2008.mdf;Integrated Security=True;Connect Timeout=30"); // Use this for .mdf
            using SqlConnection cn = new SqlConnection(WebConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString); // Use this for .mdf
            cn.Open();
            using SqlCommand cmd = new SqlCommand("delete from GanttData1 where TaskId = @Id", cn);
            cmd.Parameters.AddWithValue("@Id", Task.TaskId);
            cmd.ExecuteNonQuery();
            cn.Close();
        }

    }
    
        
}
