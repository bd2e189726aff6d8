/*
 * Declares a FlexRay configuration manager interface with no members, and a class that implements
 * it and also counts as a changeable project component.
 */
using torneTec.FlexRayMM.FlexRayConfigurationManager.Interfaces;
using torneTec.FlexRayMM.ProjectManager.Interfaces;

namespace torneTec.FlexRayMM.FlexRayConfigurationManager.Interfaces
{
    public interface IFlexRayConfigurationManager
    {
    }
}

namespace torneTec.FlexRayMM.FlexRayConfigurationManager
{
    public class FlexRayConfigurationManager : IFlexRayConfigurationManager, IChangableProjectComponent
    {
    }
}
