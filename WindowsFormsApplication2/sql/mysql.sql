-- Tables of the external database (MySQL / MariaDB), columns as the local file has them.
CREATE TABLE IF NOT EXISTS pduinfo (ip VARCHAR(50), pduname VARCHAR(50), pdu VARCHAR(50), mac VARCHAR(50), description VARCHAR(50), groupname VARCHAR(50), allcurrent VARCHAR(50), pdudate VARCHAR(50), pducurrent VARCHAR(50), pdukwh VARCHAR(50), pduv VARCHAR(50), pduva VARCHAR(50), pdupf VARCHAR(50), pdufreq VARCHAR(50), pdutemp VARCHAR(50), pduhumidity VARCHAR(50));
CREATE TABLE IF NOT EXISTS pduinfo2 (ip VARCHAR(50), pduname VARCHAR(50), pdutime VARCHAR(50), curent VARCHAR(50), pdukw VARCHAR(50), pdukwh VARCHAR(50), pduv VARCHAR(50), pdua VARCHAR(50), pdupf VARCHAR(50));
CREATE TABLE IF NOT EXISTS events (hostnanme VARCHAR(50), eventtime VARCHAR(50), ip VARCHAR(50), pdu VARCHAR(50), event TEXT, curent VARCHAR(50));
CREATE TABLE IF NOT EXISTS groupinfo (groupname VARCHAR(50), grouptime VARCHAR(50), curent VARCHAR(50));
