-- Tables of the file-access server console's database, as DatabaseGateway reads and writes them.
-- Column order matters: the gateway checks columns by index after select *.
CREATE TABLE configurations (ID INTEGER PRIMARY KEY, Name TEXT, Type INTEGER, State INTEGER, Configuration TEXT);
CREATE TABLE servers (FQDN TEXT, LastAddress TEXT, Connection INTEGER, State INTEGER, LastUpdate INTEGER);
CREATE TABLE devices (ID INTEGER PRIMARY KEY, UID TEXT, Type INTEGER, State INTEGER, Priority INTEGER, Name TEXT, HomeServer TEXT, Configuration TEXT);
CREATE TABLE instances (InstanceID INTEGER, DeviceID INTEGER);
