/*
 * Carries the details of one database-manager event to its handlers: the catalog name, the
 * database object and the action taken on it, plus either a message or an exception. All values
 * are set in a constructor and exposed only through read-only properties, so a handler cannot
 * change what it receives.
 */
using System;

namespace TelreTia.Common.DDL
{
    public class DatabaseManagerEventArgs : EventArgs
    {
        private string _catalog;
        private DatabaseObject _dbObject;
        private ActionType _action;

        private string _message;
        private Exception _exception;

        /// <summary>
        /// Base constructor that the other two chain to, so Message and Exception stay null when
        /// only this one is used.
        /// </summary>
        public DatabaseManagerEventArgs(string catalog, DatabaseObject dbObject, ActionType action)
        {
            _catalog = catalog;
            _dbObject = dbObject;
            _action = action;
        }

        /// <summary>
        /// The chained call runs first and leaves Exception null, so this form carries only a
        /// message.
        /// </summary>
        public DatabaseManagerEventArgs(string catalog, DatabaseObject dbObject, ActionType action, string message)
            : this(catalog, dbObject, action)
        {
            _message = message;
        }

        /// <summary>
        /// Message stays null here, and no constructor sets both a message and an exception.
        /// </summary>
        public DatabaseManagerEventArgs(string catalog, DatabaseObject dbObject, ActionType action, Exception exception)
            : this(catalog, dbObject, action)
        {
            _exception = exception;
        }

        [System.ComponentModel.Description("Gets database / catalog name.")]
        public string Catalog
        {
            get { return _catalog; }
        }

        [System.ComponentModel.Description("Gets database object.")]
        public DatabaseObject DBObject
        {
            get { return _dbObject; }
        }

        [System.ComponentModel.Description("Gets action type - the type of the action against database object.")]
        public ActionType Action
        {
            get { return _action; }
        }

        [System.ComponentModel.Description("Gets aditional message related to the event.")]
        public string Message
        {
            get { return _message; }
        }

        [System.ComponentModel.Description("Gets occured exception related to the event.")]
        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
