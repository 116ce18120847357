/*
 * Keeps per-drive error counters, each keyed by drive name and error code, and persists them as
 * JSON to an optional file path. The path constructor loads the file at once, and GetErrorNumber
 * reloads it before scoring. IncreaseError and Handled write the whole container back after
 * changing an entry. An existing entry counts again only after it was marked handled, so these two
 * calls alternate per entry. Nothing is written without a path or while the list is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlbeLix.Helper;

namespace CheckDrive.Model
{
    public class ErrorContainer
    {
        private readonly string _path;
        /// <summary>
        /// Exposes the live list, which is what the JSON serializer writes and reads back.
        /// </summary>
        public List<DriveError> Errors => _errors;

        private List<DriveError> _errors = new ();

        public ErrorContainer()
        {
            
        }

        public ErrorContainer(string path)
        {
            _path = path;

            Deserialize();
        }

        public DriveError GetError(string drive, string errorNr)
        {
            if (_errors.Count > 0)
            {
                // Drive name and error code are both matched case-insensitively here.
                var obj = _errors.Find(p => p.DriveName.Equals(drive, StringComparison.OrdinalIgnoreCase) && p.ErrorNum.Equals(errorNr, StringComparison.OrdinalIgnoreCase));
                if (obj != null)
                {
                    return obj;
                }
            }
            return null;
        }

        public int GetErrorNumber(string drive)
        {
            Deserialize();

            if (_errors != null && _errors.Count > 0)
            {
                var score = 0;

                // Drive names are matched case-sensitively here, unlike in GetError.
                var driveErrors = _errors.Where(x => x.DriveName.Equals(drive)).ToList();

                foreach (var error in driveErrors)
                {
                    // Error code "1" is scored in steps by its count: for example 45 occurrences
                    // add 3, 130 add 6.
                    if (error.ErrorNum.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        if (error.Number >= 120)
                        {
                            score += 6;
                        } else if (error.Number >= 90)
                        {
                            score += 5;
                        } else if (error.Number >= 60)
                        {
                            score += 4;
                        }
                        else if (error.Number >= 30)
                        {
                            score += 3;
                        }
                        else if (error.Number >= 10)
                        {
                            score += 2;
                        }
                        else if (error.Number >= 0)
                        {
                            score += 1;
                        }
                    }
                    else
                    {
                        // Any other code adds its count capped at 9. For example, code "1" seen 45
                        // times plus code "2" seen 12 times scores 3 + 9 = 12.
                        if (error.Number <= 9)
                        {
                            score += error.Number;
                        }
                        else
                        {
                            score += 9;
                        }

                    }
                }
                return score;
            }
            return 0;
        }

        public void Handled(string driveName, string errorId)
        {
            if (_errors != null && _errors.Count > 0)
            {
                foreach (var error in _errors)
                {
                    // Only the first matching entry is marked, and the file is rewritten at once.
                    if (error.DriveName.Equals(driveName) && error.ErrorNum.Equals(errorId))
                    {
                        error.Handled = true;
                        Serialize();
                        return;
                    }
                }
            }
        }

        public bool IncreaseError(string driveName, string errorId)
        {
            if (_errors == null)
            {
                _errors = new List<DriveError>();
            }

            foreach (var error in _errors)
            {
                if (error.DriveName.Equals(driveName) && error.ErrorNum.Equals(errorId))
                {
                    // A repeat of an error that is still unhandled is not counted, and false tells
                    // the caller it is not new.
                    if (!error.Handled)
                    {
                        return false;
                    }
                    error.Number = error.Number + 1;
                    error.LastError = DateTime.Now;
                    error.Handled = false;
                    Serialize();
                    return true;
                }
            }

            // A first occurrence starts at count 1, unhandled.
            var newError = new DriveError
                           {
                               DriveName = driveName, ErrorNum = errorId, LastError = DateTime.Now, Handled = false, Number = 1
                           };
            
            _errors.Add(newError);
            Serialize();
            return true;
        }

        private void Serialize()
        {
            if (Errors is {Count: > 0} && !string.IsNullOrEmpty(_path))
            {
                try
                {
                    SerializationHelper.JsonSerializeToFile(this, _path);
                }
                catch { }
            }
        }

        private void Deserialize()
        {
            if (File.Exists(_path))
            {
                try
                {
                    // Deserializes a whole ErrorContainer but keeps only its list. A failed load
                    // leaves the current list as it was.
                    var loaded = SerializationHelper.JsonDeserializeFromFile<ErrorContainer>(_path);
                    if (loaded != null)
                    {
                        _errors = loaded.Errors;
                    }
                }
                catch { }
            }

        }
    }

    /// <summary>
    /// One error counter: Number counts occurrences, Handled marks the last occurrence as
    /// acknowledged, and LastError holds the time of the last increase.
    /// </summary>
    public  class DriveError{
        public string DriveName { get; set; }
        public int Number { get; set; }
        public string ErrorNum { get; set; }
        public bool Handled { get; set; }
        public DateTime? LastError { get; set; }
    }
}
