-- Tablas y columnas de la base de datos del TPV que lee Form1.
CREATE DATABASE IF NOT EXISTS coolroid CHARACTER SET utf8mb4;
USE coolroid;

CREATE TABLE IF NOT EXISTS webreport_setting (
  cr_res_id VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS employee (
  employee_id VARCHAR(16) PRIMARY KEY,
  password_id VARCHAR(64)
);

CREATE TABLE IF NOT EXISTS descriptors_headers (
  descriptors_headers_id INT PRIMARY KEY,
  line_1 VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS descriptors_trailers (
  descriptors_trailers_id INT PRIMARY KEY,
  line_1 VARCHAR(255),
  line_2 VARCHAR(255),
  line_3 VARCHAR(255)
);

-- Líneas de pedido; las de pago tienen menu_item_id = -4, las devueltas return_time.
CREATE TABLE IF NOT EXISTS history_order_detail (
  order_time DATETIME NOT NULL,
  menu_item_id INT NOT NULL,
  menu_item_name VARCHAR(255),
  actual_price DECIMAL(12,2) NOT NULL DEFAULT 0,
  product_price DECIMAL(12,2) NOT NULL DEFAULT 0,
  return_time DATETIME NULL
);
