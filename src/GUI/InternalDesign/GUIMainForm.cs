/*
 * Defines the main window. It keeps the message manager, the component container, the project
 * manager and the bus data access supporter it is given, and takes its title from the
 * application's product name.
 */
using System.Windows.Forms;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.FlexRayMM.GUI.InternalDesign.BusinessLogic;

namespace torneTec.FlexRayMM.GUI.InternalDesign
{
    /// <summary>
    /// The main window of the FlexRay Configuration Tool.
    /// </summary>
    public class GUIMainForm : Form
    {
        private readonly MessageManager.MessageManager messageManager;
        private readonly ProjectComponentsContainer guiProcessManager;
        private readonly ProjectManager.ProjectManager projectManager;
        private readonly IBusDataAccessSupporter bdas;

        public GUIMainForm(MessageManager.MessageManager messageManager, ProjectComponentsContainer guiProcessManager, ProjectManager.ProjectManager projectManager, IBusDataAccessSupporter bdas)
        {
            this.messageManager = messageManager;
            this.guiProcessManager = guiProcessManager;
            this.projectManager = projectManager;
            this.bdas = bdas;
            // Application.ProductName comes from the product attribute of the running assembly, so
            // the window title follows the assembly metadata rather than a literal in this class.
            Text = Application.ProductName;
        }
    }
}
