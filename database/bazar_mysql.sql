-- BazarNEX (Towary.cs): the MySQL database the product list publishes stock to, served here by Debian's MariaDB.
-- The code connects to server=bazar.example, database bazar_db, user bazar_user with the password written in its
-- connection string; /etc/hosts points bazar.example at 127.0.0.1. Load with: mysql -u root < database/bazar_mysql.sql
CREATE DATABASE IF NOT EXISTS bazar_db CHARACTER SET utf8mb4 COLLATE utf8mb4_polish_ci;
CREATE USER IF NOT EXISTS 'bazar_user'@'%' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
CREATE USER IF NOT EXISTS 'bazar_user'@'localhost' IDENTIFIED BY 'PASSWORD_PLACEHOLDER';
GRANT SELECT, INSERT, DELETE ON bazar_db.* TO 'bazar_user'@'%';
GRANT SELECT, INSERT, DELETE ON bazar_db.* TO 'bazar_user'@'localhost';
USE bazar_db;

-- Sellers who paid for BazarNEX: bak_nip until bak_oplaconeDo.
CREATE TABLE IF NOT EXISTS zl_bazarKlient (
    bak_nip varchar(20) NOT NULL,
    bak_oplaconeDo date NOT NULL
);

-- Published stock: one row per product of a seller's warehouse, replaced at each publishing.
CREATE TABLE IF NOT EXISTS zl_bazar (
    baz_nip varchar(20),
    baz_mag varchar(20),
    baz_branza int,
    baz_komp varchar(100),
    baz_sprzedawca varchar(200),
    baz_tel varchar(50),
    baz_email varchar(200),
    baz_przeznaczenie varchar(50),
    baz_data bigint,
    baz_twBazarGrupa varchar(200),
    baz_twId bigint,
    baz_twRodzaj varchar(1),
    baz_twSymbol varchar(50),
    baz_twNazwa varchar(500),
    baz_twOpis text,
    baz_twStan varchar(50),
    baz_twJm varchar(20),
    baz_twCenaBrutto decimal(18,2),
    baz_twVat varchar(10)
);
