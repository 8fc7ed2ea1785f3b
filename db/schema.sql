-- ComputerStore database: every table and column the pages read or write, with a small seed.
DROP DATABASE IF EXISTS fcs;
CREATE DATABASE fcs CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'fcs'@'localhost' IDENTIFIED BY 'fcs';
CREATE USER IF NOT EXISTS 'fcs'@'127.0.0.1' IDENTIFIED BY 'fcs';
GRANT ALL PRIVILEGES ON fcs.* TO 'fcs'@'localhost';
GRANT ALL PRIVILEGES ON fcs.* TO 'fcs'@'127.0.0.1';
USE fcs;

CREATE TABLE customers (
  username VARCHAR(50) PRIMARY KEY,
  first_name VARCHAR(50), last_name VARCHAR(50), address VARCHAR(200), phone_no VARCHAR(30),
  registration_date DATE, password VARCHAR(100),
  question1 VARCHAR(200), answer1 VARCHAR(100),
  question2 VARCHAR(200), answer2 VARCHAR(100),
  question3 VARCHAR(200), answer3 VARCHAR(100),
  email VARCHAR(100)
);

CREATE TABLE monitors (model VARCHAR(50) PRIMARY KEY, name VARCHAR(100), price DECIMAL(10,2), description TEXT, specsList TEXT);
CREATE TABLE keyboards LIKE monitors;
CREATE TABLE mice LIKE monitors;
CREATE TABLE harddrives LIKE monitors;
CREATE TABLE ram LIKE monitors;
CREATE TABLE cpu LIKE monitors;
CREATE TABLE gpu LIKE monitors;
CREATE TABLE operatingsys LIKE monitors;

CREATE TABLE packages (
  model VARCHAR(50) PRIMARY KEY, name VARCHAR(100),
  monitors VARCHAR(50), keyboards VARCHAR(50), mice VARCHAR(50), harddrives VARCHAR(50),
  ram VARCHAR(50), cpu VARCHAR(50), gpu VARCHAR(50), operatingsys VARCHAR(50),
  price DECIMAL(10,2)
);

CREATE TABLE reviews (
  model VARCHAR(50), type VARCHAR(50), review TEXT, rating INT,
  date VARCHAR(10), cust_name VARCHAR(50), title VARCHAR(100)
);

CREATE TABLE orders (
  order_no INT AUTO_INCREMENT PRIMARY KEY, username VARCHAR(50), order_date DATE, order_total DECIMAL(10,2)
);

CREATE TABLE orders_package (
  order_no INT, package_model VARCHAR(50),
  monitor_model VARCHAR(50), keyboard_model VARCHAR(50), mouse_model VARCHAR(50), harddrive_model VARCHAR(50),
  ram_model VARCHAR(50), cpu_model VARCHAR(50), gpu_model VARCHAR(50), os_model VARCHAR(50),
  quantity INT, price DECIMAL(10,2)
);

CREATE TABLE orders_product (
  order_no INT, product_type VARCHAR(50), product_model VARCHAR(50), quantity INT, unit_price DECIMAL(10,2)
);

INSERT INTO monitors VALUES
  ('MON-100', 'ViewPro 22in LED', 149.99, 'A bright 22 inch LED monitor for everyday work.', '<ul><li>22 inch</li><li>1920x1080</li></ul>'),
  ('MON-200', 'ViewPro 24in IPS', 199.99, 'A 24 inch IPS panel with true colours.', '<ul><li>24 inch</li><li>1920x1200</li></ul>'),
  ('MON-300', 'UltraSharp 27in', 329.99, 'A 27 inch QHD monitor for designers.', '<ul><li>27 inch</li><li>2560x1440</li></ul>'),
  ('MON-400', 'GameView 27in 144Hz', 379.99, 'A fast 27 inch gaming monitor.', '<ul><li>27 inch</li><li>144 Hz</li></ul>'),
  ('MON-500', 'CurveMax 32in', 449.99, 'A curved 32 inch monitor.', '<ul><li>32 inch</li><li>Curved</li></ul>'),
  ('MON-600', 'UltraWide 34in', 599.99, 'A 34 inch ultrawide monitor.', '<ul><li>34 inch</li><li>3440x1440</li></ul>');
INSERT INTO keyboards VALUES
  ('KEY-100', 'Basic USB Keyboard', 19.99, 'A plain wired keyboard.', '<ul><li>USB</li></ul>'),
  ('KEY-200', 'Mechanical Keyboard', 89.99, 'A mechanical keyboard with blue switches.', '<ul><li>USB</li><li>Mechanical</li></ul>'),
  ('KEY-200W', 'Mechanical Keyboard White', 94.99, 'The mechanical keyboard in white.', '<ul><li>USB</li><li>Mechanical</li></ul>');
INSERT INTO mice VALUES
  ('MOU-100', 'Optical Mouse', 14.99, 'A plain wired mouse.', '<ul><li>USB</li></ul>'),
  ('MOU-200', 'Wireless Mouse', 39.99, 'A wireless mouse.', '<ul><li>2.4 GHz</li></ul>');
INSERT INTO harddrives VALUES
  ('HDD-100', '1TB Hard Drive', 59.99, 'A 1 TB 7200 rpm drive.', '<ul><li>1 TB</li></ul>'),
  ('HDD-200', '500GB SSD', 79.99, 'A 500 GB solid state drive.', '<ul><li>500 GB</li><li>SSD</li></ul>');
INSERT INTO ram VALUES
  ('RAM-100', '8GB DDR4', 39.99, 'One 8 GB DDR4 module.', '<ul><li>8 GB</li></ul>'),
  ('RAM-200', '16GB DDR4', 69.99, 'Two 8 GB DDR4 modules.', '<ul><li>16 GB</li></ul>');
INSERT INTO cpu VALUES
  ('CPU-100', 'Quad Core 3.6GHz', 179.99, 'A four core processor.', '<ul><li>4 cores</li></ul>'),
  ('CPU-200', 'Octa Core 4.2GHz', 329.99, 'An eight core processor.', '<ul><li>8 cores</li></ul>');
INSERT INTO gpu VALUES
  ('GPU-100', 'Graphics 4GB', 149.99, 'An entry graphics card.', '<ul><li>4 GB</li></ul>'),
  ('GPU-200', 'Graphics 8GB', 299.99, 'A gaming graphics card.', '<ul><li>8 GB</li></ul>');
INSERT INTO operatingsys VALUES
  ('OS-100', 'Linux Desktop', 0.00, 'A free desktop operating system.', '<ul><li>64 bit</li></ul>'),
  ('OS-200', 'Pro Desktop OS', 139.99, 'A commercial desktop operating system.', '<ul><li>64 bit</li></ul>');

INSERT INTO packages VALUES
  ('PKG-100', 'Home Office Bundle', 'MON-100', 'KEY-100', 'MOU-100', 'HDD-100', 'RAM-100', 'CPU-100', 'GPU-100', 'OS-100', 599.99),
  ('PKG-200', 'Gamer Bundle', 'MON-400', 'KEY-200', 'MOU-200', 'HDD-200', 'RAM-200', 'CPU-200', 'GPU-200', 'OS-200', 1499.99),
  ('PKG-200-PRO', 'Gamer Pro Bundle', 'MON-600', 'KEY-200', 'MOU-200', 'HDD-200', 'RAM-200', 'CPU-200', 'GPU-200', 'OS-200', 1899.99);

-- Passwords and security answers are stored hashed (src/Secret.cs): jdoe's password is secret1, the answers blue, Toronto, Rex.
INSERT INTO customers VALUES
  ('jdoe', 'John', 'Doe', '12 Main Street', '555-0100', '2026-01-15', 'pbkdf2:BitqHiYAS08cS8/b1m1OTg==:XznVS6VgsMRUc7tn1PgHXdtByk51tOs8lAk6CzkWrzA=',
   'What is your favourite colour?', 'pbkdf2:L3tYf6BXog2PqCbErID91g==:QS5h37zGEEweUSZRnvAN0D7Sr60+v6bkJ2lNL9qqrCQ=',
   'What city were you born in?', 'pbkdf2:BK3rAgOdnsXQArdUnwnX3w==:dU+y9rdLpKj3eM71q82ZFyGlayae5O3dQ1FkOjZKwSo=',
   'What is your pet''s name?', 'pbkdf2:s5m5j3X7grgha7yndx2kyA==:1RlvYo1b6IbwpsTL6TnwUUkbN58cjONKtdXFCQ6v6Uc=',
   'jdoe@example.com');

INSERT INTO reviews VALUES
  ('MON-100', 'monitors', 'Clear picture and easy to set up.', 4, '01-02-2026', 'jdoe', 'Great value');
