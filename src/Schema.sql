-- The database DataAccess saves the unit's files in. DIRECTORY's first six columns are in the
-- order its SELECT * reads take them.
CREATE TABLE DIRECTORY (
    oldName NVARCHAR(255),
    active NVARCHAR(255),
    categ NVARCHAR(255),
    PROD NVARCHAR(255),
    sequence NVARCHAR(255),
    attributes NVARCHAR(255),
    pgm_id INT,
    pgm_name NVARCHAR(255),
    description NVARCHAR(255),
    modified NVARCHAR(255),
    type NVARCHAR(255),
    versions_dir NVARCHAR(255),
    id NVARCHAR(255),
    prod_name NVARCHAR(255),
    record_id NVARCHAR(255)
);

CREATE TABLE VERSIONS (
    id INT IDENTITY(1,1) PRIMARY KEY,
    pgm_length VARBINARY(MAX),
    pgm VARBINARY(MAX),
    versions_dir NVARCHAR(255),
    prod_name NVARCHAR(255)
);
