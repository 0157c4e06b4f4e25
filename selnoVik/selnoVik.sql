-- selnoVik.dll: the updater's record of the installed file versions (Form1.prepareDownload / updateFiles / Form1_Load).
-- No rows: a row (fileName, '0') is made the first time a name appears in the server's UpdateFileList.txt.
CREATE TABLE updateFileTable (
	fileName    TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	fileVersion TEXT
);
