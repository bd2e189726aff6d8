/*
 * Groups the components the main window works with. The bus configuration manager and the
 * SendMessage delegate given at construction are kept private. The generators manager and a FIBEX
 * component are exposed as read-only properties. The container creates the FIBEX component itself,
 * so every container holds its own instance rather than a shared one.
 */
using torneTec.FlexRayMM.BusConfigurationManager.Interfaces;
using torneTec.FlexRayMM.GeneratorsManager.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.ProjectManager.Interfaces;

namespace torneTec.FlexRayMM.GUI.InternalDesign.BusinessLogic
{
    /// <summary>
    /// This class has no members. It qualifies as a changeable project component only by
    /// implementing that memberless interface.
    /// </summary>
    public class FIBEXComponent : IChangableProjectComponent
    {
    }

    /// <summary>
    /// Holds the project's components for the main window; creates its own FIBEX component.
    /// </summary>
    public class ProjectComponentsContainer
    {
        private readonly IBusConfigurationManager busConfigurationManager;
        private readonly SendMessage sendMessage;

        public ProjectComponentsContainer(IBusConfigurationManager busConfigurationManager, IGeneratorsManager generatorsManager, SendMessage sendMessage)
        {
            this.busConfigurationManager = busConfigurationManager;
            GeneratorsManager = generatorsManager;
            this.sendMessage = sendMessage;
            FIBEXComponent = new FIBEXComponent();
        }

        /// <summary>
        /// The private setter is used only in the constructor, so callers can read this property
        /// but not replace it.
        /// </summary>
        public IGeneratorsManager GeneratorsManager { get; private set; }

        public FIBEXComponent FIBEXComponent { get; private set; }
    }
}
