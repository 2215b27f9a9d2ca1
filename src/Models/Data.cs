/*
 * Maps DataTable rows to tasks, then links each task to the rows whose ParentId text equals its
 * TaskId, so the returned roots carry the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MVCsampleSQL.Models
{
    public class Data
    {
        // Turns the GanttData1 rows into tasks and returns the top-level ones (ParentId "0"),
        // each holding its child tasks to any depth.
        public List<TaskData> GetParentTableRows(DataTable table)
        {
            List<TaskData> tasks = table.Rows.Cast<DataRow>().Select(row => new TaskData
            {
                TaskId = Convert.ToInt32(row["TaskId"]),
                TaskName = row["TaskName"].ToString(),
                StartDate = row["StartDate"].ToString(),
                EndDate = row["EndDate"].ToString(),
                Duration = row["Duration"].ToString(),
                Progress = row["Progress"].ToString(),
                ParentId = row["ParentId"].ToString(),
                Predecessor = row["Predecessor"].ToString(),
                Cost = Convert.ToInt32(row["Cost"])
            }).ToList();
            // A task with ParentId "0" is a root and never lands in a Children list, even under a
            // task whose TaskId is 0.
            Func<TaskData, bool> topLevel = task => task.ParentId == "0";
            foreach (TaskData task in tasks)
            {
                // Example: rows 1 (parent "0"), 2 (parent "1") and 3 (parent "2") give 1→[2],
                // 2→[3] and 3→[].
                task.Children = tasks.Where(child => !topLevel(child) && child.ParentId == task.TaskId.ToString()).ToList();
            }
            return tasks.Where(topLevel).ToList();
        }
    }
}
