/*
 * Declares the memberless changeable-component interface and a project manager that takes three
 * such components (configuration, FIBEX and generators), a SendMessage delegate and a bus data
 * access supporter. All three components are typed only by that interface, so any implementing
 * class, such as FlexRayConfigurationManager, FIBEXComponent or GeneratorsManager, compiles in any
 * slot. The order of the arguments alone decides which role each one plays.
 */
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.ProjectManager.Interfaces;

namespace torneTec.FlexRayMM.ProjectManager.Interfaces
{
    public interface IChangableProjectComponent
    {
    }
}

namespace torneTec.FlexRayMM.ProjectManager
{
    public class ProjectManager
    {
        private readonly IChangableProjectComponent configurationComponent;
        private readonly IChangableProjectComponent fibexComponent;
        private readonly IChangableProjectComponent generatorsComponent;
        private readonly SendMessage sendMessage;
        private readonly IBusDataAccessSupporter bdas;

        public ProjectManager(IChangableProjectComponent configurationComponent, IChangableProjectComponent fibexComponent, IChangableProjectComponent generatorsComponent, SendMessage sendMessage, IBusDataAccessSupporter bdas)
        {
            this.configurationComponent = configurationComponent;
            this.fibexComponent = fibexComponent;
            this.generatorsComponent = generatorsComponent;
            this.sendMessage = sendMessage;
            this.bdas = bdas;
        }
    }
}
