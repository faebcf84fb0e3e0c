using System;
using System.ComponentModel;
using System.Linq;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// Shows in the property grid only the properties that the element's type uses, so that a
    /// group shows the properties its elements share.
    /// </summary>
    public class cElementDescriptionProvider : TypeDescriptionProvider
    {
        public cElementDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor descriptor = base.GetTypeDescriptor(objectType, instance);
            cObjBaseOSM element = instance as cObjBaseOSM;
            return element == null ? descriptor : new ElementDescriptor(descriptor, element);
        }

        private class ElementDescriptor : CustomTypeDescriptor
        {
            private cObjBaseOSM element;

            public ElementDescriptor(ICustomTypeDescriptor parent, cObjBaseOSM element) : base(parent)
            {
                this.element = element;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return new PropertyDescriptorCollection(base.GetProperties(attributes).Cast<PropertyDescriptor>().Where(p => Uses(p.Name)).ToArray());
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return GetProperties(null);
            }

            private bool Uses(string property)
            {
                ElementTypeOSM t = element.NodeType;
                switch (property)
                {
                    case "Name":
                    case "Index":
                        return true;
                    case "NodeStart":
                    case "NodeEnd":
                        return t == ElementTypeOSM.generic_arrow;
                    case "MyVariable":
                    case "Location":
                        return t != ElementTypeOSM.generic_arrow;
                    case "Marked":
                        return element.Markeable;
                    case "Command":
                    case "MathVariables":
                    case "MathExpression":
                    case "MathConstants":
                        return element.Scriptable;
                    case "Value":
                        return t == ElementTypeOSM.variable;
                    case "TimeDelay":
                        return t == ElementTypeOSM.timer;
                    case "ArrayValues":
                        return t == ElementTypeOSM.array;
                    case "Enable":
                        return element.IsOPCNode;
                    case "OPCSignalToWrite":
                        return t == ElementTypeOSM.opc_out;
                    case "OPCSignalToRead":
                        return t == ElementTypeOSM.opc_in;
                    default:
                        return false;
                }
            }
        }
    }
}
