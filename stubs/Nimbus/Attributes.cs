// Stands in for the MindWorks Nimbus driver runtime's attributes: markers that the driver tool set on the
// generated code. Here they have no behaviour.
using System;

namespace MindWorks.Nimbus
{
    /// <summary>
    /// Marks code that the driver tool's compiler modified.
    /// </summary>
    public sealed class NimbusCompilerModifiedAttribute : Attribute
    {
    }

    /// <summary>
    /// The options of a driver member: whether it takes the driver's lock and whether it polls instrument errors.
    /// </summary>
    public abstract class DriverMemberAttribute : Attribute
    {
        public bool Lock { get; set; } = true;

        public bool SuppressPollInstrumentErrors { get; set; }
    }

    /// <summary>
    /// Marks a driver property.
    /// </summary>
    public sealed class DriverPropertyAttribute : DriverMemberAttribute
    {
    }

    /// <summary>
    /// Marks a driver method.
    /// </summary>
    public sealed class DriverMethodAttribute : DriverMemberAttribute
    {
    }

    /// <summary>
    /// Marks a driver event.
    /// </summary>
    public sealed class DriverEventAttribute : DriverMemberAttribute
    {
    }

    /// <summary>
    /// How a property behaves in simulation.
    /// </summary>
    public enum SimulationMode
    {
        LastValue,
        ConstantValue
    }

    /// <summary>
    /// Marks a property's simulation mode and its default simulated value.
    /// </summary>
    public sealed class SimulationAttribute : Attribute
    {
        public SimulationAttribute(SimulationMode mode)
        {
            Mode = mode;
        }

        public SimulationMode Mode { get; }

        public string Default { get; set; }
    }

    /// <summary>
    /// Marks a member that an instrument family does not support.
    /// </summary>
    public sealed class NotSupportedAttribute : Attribute
    {
        public NotSupportedAttribute(string family)
        {
            Family = family;
        }

        public string Family { get; }
    }
}
