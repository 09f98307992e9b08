-- The site's databases, in their plainest form; loading this again keeps what is there.
-- Passwords compare exactly (utf8mb4_bin), also in tables that an earlier load created.
CREATE DATABASE IF NOT EXISTS gry CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS gry.ps4 (id INT AUTO_INCREMENT PRIMARY KEY, `tytuł` VARCHAR(100) NOT NULL, wydawca VARCHAR(100) NOT NULL, rok_premiery VARCHAR(4) NOT NULL) CHARACTER SET utf8mb4;
CREATE TABLE IF NOT EXISTS gry.ps5 (id INT AUTO_INCREMENT PRIMARY KEY, `tytuł` VARCHAR(100) NOT NULL, wydawca VARCHAR(100) NOT NULL, rok_premiery VARCHAR(4) NOT NULL) CHARACTER SET utf8mb4;

CREATE DATABASE IF NOT EXISTS admini CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS admini.admini (id INT AUTO_INCREMENT PRIMARY KEY, login VARCHAR(100) NOT NULL, haslo VARCHAR(100) NOT NULL) CHARACTER SET utf8mb4;
ALTER TABLE admini.admini MODIFY haslo VARCHAR(100) NOT NULL COLLATE utf8mb4_bin;

CREATE DATABASE IF NOT EXISTS `użytkownicy` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE TABLE IF NOT EXISTS `użytkownicy`.uzytkownicy (id INT AUTO_INCREMENT PRIMARY KEY, login VARCHAR(100) NOT NULL UNIQUE, haslo VARCHAR(100) NOT NULL) CHARACTER SET utf8mb4;
ALTER TABLE `użytkownicy`.uzytkownicy MODIFY haslo VARCHAR(100) NOT NULL COLLATE utf8mb4_bin;
