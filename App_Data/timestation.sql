-- Time Station schema. Safe to run again: nothing here replaces what is already there.

CREATE TABLE IF NOT EXISTS employee (
    employee_id serial PRIMARY KEY,
    user_name varchar(50) NOT NULL UNIQUE,
    password varchar(50) NOT NULL,
    display_name varchar(100) NOT NULL
);

-- The job codes an employee may punch under, each in effect from start_date to end_date (open when empty).
CREATE TABLE IF NOT EXISTS job_code (
    employee_id integer NOT NULL REFERENCES employee,
    code numeric(10) NOT NULL,
    description varchar(100) NOT NULL,
    start_date date NOT NULL,
    end_date date
);

-- Punches dated within a time card run are refused.
CREATE TABLE IF NOT EXISTS time_card_run (
    start_date date NOT NULL,
    end_date date NOT NULL
);

CREATE TABLE IF NOT EXISTS punch (
    employee_id integer NOT NULL REFERENCES employee,
    punch_time timestamp NOT NULL,
    in_or_out varchar(3) NOT NULL,
    job_code numeric(10) NOT NULL
);

-- The licence: the station works while a key here has not expired. None is shipped.
CREATE TABLE IF NOT EXISTS time_clock_key (
    expiration_date date NOT NULL
);
