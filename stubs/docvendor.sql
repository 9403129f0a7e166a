-- Stand-in for the vendor's members database: the customer table the program updates.
CREATE DATABASE IF NOT EXISTS docvendor;
USE docvendor;
CREATE TABLE IF NOT EXISTS CubeCart_customer (
  email VARCHAR(255) PRIMARY KEY,
  current_version VARCHAR(64) NOT NULL DEFAULT '',
  PC_Web VARCHAR(16) NOT NULL DEFAULT '0',
  OC_Web VARCHAR(16) NOT NULL DEFAULT '0',
  SC_Web VARCHAR(16) NOT NULL DEFAULT '0',
  GC_Web VARCHAR(16) NOT NULL DEFAULT '0',
  noOrders INT NOT NULL DEFAULT 0,
  trial_gc INT NOT NULL DEFAULT 5
);
INSERT IGNORE INTO CubeCart_customer (email) VALUES ('user@docvendor.example');
CREATE USER IF NOT EXISTS 'docvendor'@'localhost' IDENTIFIED BY 'docvendor';
GRANT ALL ON docvendor.* TO 'docvendor'@'localhost';
