/*
 * Describes a database object by name and type, with a count of objects that defaults to one.
 */
using System;


namespace TelreTia.Common.DDL
{
    public class DatabaseObject
    {
        int _objectsAmount = 1;
        public int ObjectsAmount
        {
            get { return _objectsAmount; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
        }

        private DatabaseObjectType _type;
        public DatabaseObjectType Type
        {
            get { return _type; }
        }


        public DatabaseObject(string name, DatabaseObjectType type)
        {
            // Null, empty or whitespace-only names become null; any other name is stored as given,
            // untrimmed.
            _name = name == null || name.Trim() == string.Empty ? null : name;
            _type = type;
        }

        public DatabaseObject(string name, DatabaseObjectType type, int objectsAmount)
        {
            _name = name == null || name.Trim() == string.Empty ? null : name;
            _type = type;

            // A count of 0 or -3 throws here, while the two-argument constructor keeps the default
            // of 1.
            if (objectsAmount <= 0)
                throw new Exception("Objects amount must be greater then 0!");

            _objectsAmount = objectsAmount;
        }
    }
}
