-- pubs：Books/DataSource.cs 与 DataGrids.aspx 所用的作者表
DROP DATABASE IF EXISTS pubs;
CREATE DATABASE pubs CHARACTER SET utf8mb4;
USE pubs;

CREATE TABLE authors (
	au_id varchar(11) NOT NULL PRIMARY KEY,
	au_lname varchar(40) NOT NULL,
	au_fname varchar(20) NOT NULL,
	phone varchar(12) NOT NULL DEFAULT 'UNKNOWN',
	city varchar(20) NULL
);

INSERT INTO authors (au_id, au_lname, au_fname, phone, city) VALUES
	('101-10-1001', '王', '小明', '010 5550101', '北京'),
	('102-20-1002', '李', '青云', '021 5550102', '上海'),
	('103-30-1003', '赵', '一舟', '0731 5550103', '长沙'),
	('104-40-1004', 'Harlow', 'Ann', '415 555-0104', 'Oakland'),
	('105-50-1005', 'Pike', 'Tom', '415 555-0105', 'Berkeley'),
	('106-60-1006', '陈', '晓岚', '020 5550106', '广州'),
	('107-70-1007', 'Moss', 'Ivy', '503 555-0107', 'Portland');
