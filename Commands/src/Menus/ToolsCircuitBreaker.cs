/*
 * The CIRCUITBREAKER command opens FrmCircuitbreaker, using bounds from WindowsBound.
 */
using System;
using Core;
using Controls;

namespace Commands.Menus
{
    /// <summary>
    /// Opens the circuit breakers window.
    /// </summary>
    internal class ToolsCircuitBreaker : Command
    {
        public override string ID
        {
            get { return "CIRCUITBREAKER"; }
        }

        public override void Action(object obj)
        {
            // The feature key CIRCUITBRKRS differs from the ID. Nothing opens unless FeatureMaster
            // accepts that key.
            if (FeatureMaster.Accepted("CIRCUITBRKRS"))
                WorkSpace.Manager.Create("FrmCircuitbreaker", null, WindowsBound.Get("FrmCircuitbreaker"));
        }
    }
}
