-- The user's edits of the races read from race files; the data utility clears them by track and date.
CREATE TABLE IF NOT EXISTS Races (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  track TEXT NOT NULL,
  date TEXT NOT NULL,
  race_number INTEGER NOT NULL,
  enabled INTEGER NOT NULL DEFAULT 1,
  notes TEXT,
  UNIQUE (track, date, race_number)
);
CREATE TABLE IF NOT EXISTS Runners (
  race_id INTEGER NOT NULL REFERENCES Races (id),
  name TEXT NOT NULL,
  contender INTEGER NOT NULL DEFAULT 0,
  scratched INTEGER NOT NULL DEFAULT 0,
  comment TEXT,
  PRIMARY KEY (race_id, name)
);
