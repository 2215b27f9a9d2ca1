<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="MVCsampleSQL.Models" %>
<%@ Import Namespace="System.Collections.Generic" %>
<!DOCTYPE html>
<html>
<head><title>Tasks</title></head>
<body>
<table border="1">
<tr><th>Task Id</th><th>Task Name</th><th>Start Date</th><th>End Date</th><th>Duration</th><th>Progress</th><th>Parent Id</th><th>Predecessor</th><th>Cost</th></tr>
<% Action<List<TaskData>, int> rows = null;
   rows = (tasks, depth) => { foreach (TaskData task in tasks) { %>
<tr><td><%= task.TaskId %></td><td style="padding-left:<%= depth * 2 %>em"><%: task.TaskName %></td><td><%: task.StartDate %></td><td><%: task.EndDate %></td><td><%: task.Duration %></td><td><%: task.Progress %></td><td><%: task.ParentId %></td><td><%: task.Predecessor %></td><td><%= task.Cost %></td></tr>
<%     rows(task.Children, depth + 1); } };
   rows((List<TaskData>)ViewData["dataSource"], 0); %>
</table>
</body>
</html>
