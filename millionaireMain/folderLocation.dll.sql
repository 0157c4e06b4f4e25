-- folderLocation.dll: where the data files are (the Jet file of the original, here SQLite; the build makes it).
-- Always opened from the program folder.
CREATE TABLE setUp_Ykt__Table (
	fileFolder	TEXT
);
-- The one row (read, and updated with no WHERE): '기본 폴더' = the program folder.
INSERT INTO setUp_Ykt__Table (fileFolder) VALUES ('기본 폴더');
