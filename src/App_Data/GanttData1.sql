CREATE TABLE GanttData1 (TaskId INTEGER PRIMARY KEY, TaskName TEXT, StartDate TEXT, EndDate TEXT,
    Duration TEXT, Progress TEXT, ParentId TEXT, Predecessor TEXT, Cost INTEGER);
INSERT INTO GanttData1 VALUES
    (1, 'Planning', '2026-01-05', '2026-01-16', '10', '40', '0', '', 4000),
    (2, 'Plan budget', '2026-01-05', '2026-01-09', '5', '100', '1', '', 10000),
    (3, 'Allocate resources', '2026-01-12', '2026-01-16', '5', '20', '1', '2FS', 2000),
    (4, 'Book rooms', '2026-01-12', '2026-01-13', '2', '0', '3', '', 0),
    (5, 'Design', '2026-01-19', '2026-01-30', '10', '0', '0', '1FS', 0);
