namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// The kinds of element a document holds.
    /// </summary>
    public enum ElementTypeOSM
    {
        generic_element,
        generic_arrow,
        state,
        reset,
        bitstatus,
        counter,
        timer,
        condition,
        stop,
        End,
        variable,
        var_equation,
        button,
        indicator,
        graphic,
        opc_out,
        opc_in,
        text,
        array
    }

    public static class ElementTypeOSMNames
    {
        /// <summary>
        /// The element's name in the "Add objects..." menu as text_group or text_group_sub: group
        /// "fl" is flow control, "in" interactive (sub "ac" actuators, "mo" monitors), "opc" OPC and
        /// "no" notation. The generic types keep their own name, whose group no menu lists.
        /// </summary>
        public static string MenuName(this ElementTypeOSM t)
        {
            switch (t)
            {
                case ElementTypeOSM.state: return "State_fl";
                case ElementTypeOSM.reset: return "RESET_fl";
                case ElementTypeOSM.bitstatus: return "BitStatus_fl";
                case ElementTypeOSM.counter: return "Counter_fl";
                case ElementTypeOSM.timer: return "Timer_fl";
                case ElementTypeOSM.condition: return "Condition_fl";
                case ElementTypeOSM.stop: return "Stop_fl";
                case ElementTypeOSM.End: return "End_fl";
                case ElementTypeOSM.variable: return "Variable_fl";
                case ElementTypeOSM.var_equation: return "Expression_fl";
                case ElementTypeOSM.array: return "Array_fl";
                case ElementTypeOSM.button: return "Button_in_ac";
                case ElementTypeOSM.indicator: return "Indicator_in_mo";
                case ElementTypeOSM.graphic: return "Graphic_in_mo";
                case ElementTypeOSM.opc_out: return "OPCout_opc";
                case ElementTypeOSM.opc_in: return "OPCin_opc";
                case ElementTypeOSM.text: return "Text_no";
                default: return t.ToString();
            }
        }
    }
}
