/*
 * Holds one task row as read by Data, keeping dates, duration and progress as raw text.
 */
using System.Collections.Generic;

namespace MVCsampleSQL.Models
{
    public class TaskData
    {
        public int TaskId { get; set; }
        public string TaskName { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Duration { get; set; }
        public string Progress { get; set; }
        public string ParentId { get; set; }
        public string Predecessor { get; set; }
        public int Cost { get; set; }
        /// <summary>
        /// Data fills this for every task and leaves it empty when no task names this one as
        /// parent.
        /// </summary>
        public List<TaskData> Children { get; set; }
    }
}
