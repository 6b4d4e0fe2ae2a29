/*
 * Public marker exception with no message; only its type carries meaning.
 */
using System;

namespace TP_library.Business   
{
    public class ObjectNotFoundException : ApplicationException
    {
        public ObjectNotFoundException()
        { 
        }
        
    }
}
