/*
 * Declares an empty generators manager interface and an implementation that also counts as a
 * changeable project component. The implementation holds the FlexRay configuration manager and
 * SendMessage delegate it is constructed with.
 */
using torneTec.FlexRayMM.FlexRayConfigurationManager.Interfaces;
using torneTec.FlexRayMM.GeneratorsManager.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.ProjectManager.Interfaces;

namespace torneTec.FlexRayMM.GeneratorsManager.Interfaces
{
    public interface IGeneratorsManager
    {
    }
}

namespace torneTec.FlexRayMM.GeneratorsManager
{
    public class GeneratorsManager : IGeneratorsManager, IChangableProjectComponent
    {
        private readonly IFlexRayConfigurationManager configManager;
        private readonly SendMessage sendMessage;

        /// <summary>
        /// Both arguments are stored exactly as given, with no checks.
        /// </summary>
        public GeneratorsManager(IFlexRayConfigurationManager configManager, SendMessage sendMessage)
        {
            this.configManager = configManager;
            this.sendMessage = sendMessage;
        }
    }
}
