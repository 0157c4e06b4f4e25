-- conduct.dtz: market research, meeting reports and work orders (the Jet file of the original, here SQLite; the build makes it).
CREATE TABLE marketResearch (
	mid	INTEGER PRIMARY KEY AUTOINCREMENT,
	mresearchHow	TEXT,
	mdate	TEXT,
	mrate	INTEGER,
	mname	TEXT,
	mmoney	INTEGER,
	mresearcher	TEXT,
	mw	TEXT,
	ms	TEXT,
	mmemo	TEXT,
	mtarget	TEXT,
	msize	TEXT,
	mmonthoutput	INTEGER,
	mcompany	TEXT,
	mtel	TEXT,
	mfax	TEXT,
	mo	TEXT,
	mt	TEXT,
	mvalue	INTEGER,
	mimage	TEXT,
	workstatus	INTEGER
);
CREATE TABLE meetingReportTable (
	m_no	INTEGER PRIMARY KEY AUTOINCREMENT,
	m_date	TEXT,
	m_writer	TEXT,
	m_location	TEXT,
	m_title	TEXT,
	m_persons	TEXT,
	m_subject	TEXT,
	m_decisions	TEXT,
	m_late	TEXT,
	m_opinions	TEXT
);
CREATE TABLE workIndication (
	workid	INTEGER PRIMARY KEY AUTOINCREMENT,
	date1	TEXT,
	date2	TEXT,
	date3	TEXT,
	worktitle	TEXT,
	workindicator	TEXT,
	worker	TEXT,
	workcontent	TEXT,
	workdetail	TEXT,
	workmemo	TEXT,
	workstatus	INTEGER
);
-- Only emptied by the data reset (FormFileSetUp); no column of it is named anywhere in the code.
CREATE TABLE calendarNoteMemoTable (
	id	INTEGER PRIMARY KEY AUTOINCREMENT
);
