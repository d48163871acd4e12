using System;

namespace GarneVan
{
    /// <summary>
    /// This class is used by TeldemexCore to notify an object that a certain type
    /// of object has been selected. The object is a user interface object which
    /// can be something as complex as another TeldemexCore instantiation or something
    /// as simple as a menu item.
    /// </summary>
    public class TypeSelectedHandler
    {
        #region fields
        readonly Type typeToFind;
        readonly string methodToCallName;
        readonly Type methodToCallType;
        readonly TypeSelectedHandlerDelegate onTypeSelectedHandlerEvent;
        #endregion
        #region properties
        /// <summary>
        /// TypeToFind is public for the MonitorModuleSelected delegated method
        /// </summary>
        public Type TypeToFind { get { return typeToFind; } }
        /// <summary>
        /// MethodToCallName is public for the MonitorModuleSelected delegated method
        /// </summary>
        public string MethodToCallName { get { return methodToCallName; } }
        /// <summary>
        /// MethodToCallType is public for the MonitorModuleSelected delegated method
        /// </summary>
        public Type MethodToCallType { get { return methodToCallType; } }

        public TypeSelectedHandlerDelegate OnTypeSelectedHandlerEvent { get { return onTypeSelectedHandlerEvent; } }
        #endregion
        #region constructors
        /// <summary>
        /// Constructor for a type selected node.
        /// </summary>
        /// <param name="typeToFind">Type of component, grid, view, etc. to look for.</param>
        /// <param name="methodToCallName">Name of item to insert in selected list</param>
        /// <param name="methodToCallType">Type of item to insert</param>
        /// <param name="onTypeSelectedHandlerEvent">Delegate function to notify of type match</param>
        public TypeSelectedHandler(Type typeToFind, string methodToCallName, Type methodToCallType, TypeSelectedHandlerDelegate onTypeSelectedHandlerEvent)
        {
            this.typeToFind = typeToFind;
            this.onTypeSelectedHandlerEvent = onTypeSelectedHandlerEvent;
            this.methodToCallType = methodToCallType;
            this.methodToCallName = methodToCallName;
        }
        #endregion
    }
}
