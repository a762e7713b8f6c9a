// Stand-in for Luban's runtime (Bright.Serialization): the exception the generated config code
// throws when a field is missing or of the wrong kind.
using System;

namespace Bright.Serialization
{
    public class SerializationException : Exception
    {
        public SerializationException() : base("The config data does not match its schema: a field is missing or of the wrong kind.")
        {
        }
    }
}
