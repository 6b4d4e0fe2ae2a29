/*
 * Marker exception, internal to the assembly, with no message or data.
 */
using System;

namespace TP_library.Business
{
    class ObjectAllreadyExistException : ApplicationException
    {
        public ObjectAllreadyExistException()
        { 
        }
    }
}
