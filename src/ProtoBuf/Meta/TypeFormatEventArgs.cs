using System;
#if !NO_RUNTIME

namespace ProtoBuf.Meta
{
    /// <summary>
    /// Event arguments needed to perform type-formatting functions; this could be resolving a Type to a string, or resolving a string to
    /// a Type. As this is part of the extensibility API, the Type involved may not actually exist yet.
    /// </summary>
    public class TypeFormatEventArgs : EventArgs
    {

        private string formattedName;
        private readonly Type type;

        /// <summary>
        /// The formatted-name of the Type
        /// </summary>
        public string FormattedName { get { return formattedName; } set { formattedName = value; } }
        /// <summary>
        /// The Type identified by the FormattedName.
        /// </summary>
        public Type Type { get { return type; } }
        /// <summary>
        /// Creates a new instance of the event-args.
        /// </summary>
        public TypeFormatEventArgs(Type type) { this.type = type; }
        /// <summary>
        /// Creates a new instance of the event-args.
        /// </summary>
        public TypeFormatEventArgs(string formattedName) { this.formattedName = formattedName; }
    }
    /// <summary>
    /// Delegate type used to provide type-formatted serialization/deserialization.
    /// </summary>
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
#endif
