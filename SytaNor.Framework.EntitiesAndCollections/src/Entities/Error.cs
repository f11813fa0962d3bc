/*
 * Carries an error type, its numeric code and, optionally, the type of the object that raised it.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Error class
    /// </summary>
    public class Error : IError
    {
        private int _errorCode;
        private ErrorTypes _errorType;
        private Type _objType;

        public virtual int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        public virtual ErrorTypes ErrorType
        {
            get { return _errorType; }
            set
            {
                // Setting ErrorType also overwrites ErrorCode with the enum's integer value;
                // assigning ErrorCode later replaces that code without changing ErrorType.
                _errorCode = Convert.ToInt32(value);
                _errorType = value;
            }
        }

        public Error(Type ObjType) { _objType = ObjType; }
        public Error() { }

    }
}
