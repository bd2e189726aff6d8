/*
 * Starts the Windows Forms configuration tool: it creates a log-backed message manager, logs
 * startup, routes UI-thread exceptions to an error handler, builds and runs the main form, and
 * logs exit. The form is assembled by a chain of factories: a Palladion data framework wrapped in
 * a bus data access supporter, a bus configuration manager, a generators manager, a components
 * container and a project manager, all sharing one SendMessage delegate. The static BDAS and
 * dataManagement fields are filled inside CreateMainForm, so that step must precede every
 * component that receives BDAS.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using torneTec.FlexRayMM.GeneratorsManager;
using torneTec.FlexRayMM.ProjectManager;
using torneTec.FlexRayMM.FlexRayDataModel;
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.ProjectManager.Interfaces;
using System.Threading;
using System.IO;
using torneTec.FlexRayMM.FlexRayConfigurationManager.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;
using torneTec.FlexRayMM.GUI.InternalDesign;
using torneTec.FlexRayMM.BusConfigurationManager;
using torneTec.FlexRayMM.BusConfigurationManager.Interfaces;
using torneTec.FlexRayMM.GeneratorsManager.Interfaces;
using torneTec.FlexRayMM.GUI.InternalDesign.BusinessLogic;
using TorneTec.Hbc.Data;
using TorneTec.Hbc.Data.Management;
using torneTec.Bus.Common.BusDataAccessSupporter.Palladion;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.Common.Foundation.BasicDataStructureInterfaces;
using System.Security;

namespace torneTec.FlexRayMM.Program
{
    public static class Program
    {
        #region Fields

        /// <summary>
        /// Assigned by InitializeBDAS_Palladion and handed to the bus configuration manager,
        /// project manager and main form.
        /// </summary>
        private static IBusDataAccessSupporter BDAS;
        /// <summary>
        /// Created by InitializePalladionFramework and wrapped by BDAS.
        /// </summary>
        private static Access dataManagement;

        #endregion // Fields

        #region Public methods

        /// <summary>
        /// The main entry point for the FlexRay Configuration Tool application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Created first so the start message and any later failure reach the log.
            MessageManager.MessageManager messageManager = CreateMessageManager();
            SendMessageWithToolName(messageManager.SendMessage, MessageIDList.MainAppStarted);

	        // These three calls must come before any window is created, which is why they precede
	        // CreateMainForm.
	        Application.EnableVisualStyles();
	        Application.SetCompatibleTextRenderingDefault(false);
	        // CatchException raises the ThreadException event below for UI-thread exceptions
	        // instead of terminating the process.
	        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            var handler = new MessageManagerErrorHandler(messageManager);
            Application.ThreadException += new ThreadExceptionEventHandler(handler.Application_ThreadException);

            try
            {
                // CreateMainForm runs inside the try, so construction failures are caught too.
                Application.Run(CreateMainForm(messageManager));
            }
            catch (Exception ex)
            {
                // Exceptions escaping Run are reported through the same handler, with a null
                // sender, before shutting down.
                handler.Application_ThreadException(null, new ThreadExceptionEventArgs(ex));
                Application.Exit();
                Application.ExitThread();
            }

            // Reached after a normal close and after the catch path, so exit is logged either way.
            SendMessageWithToolName(messageManager.SendMessage, MessageIDList.MainAppExited);
        }

        #endregion Public methods

        #region Private methods

        #region Initializing

        private static MessageManager.MessageManager CreateMessageManager()
        {
            return new MessageManager.MessageManager(GetLogFilePath(), 1048576L);
        }

        internal static GUIMainForm CreateMainForm(MessageManager.MessageManager messageManager)
        {
            SendMessage sendMessage = messageManager.SendMessage;

            DataStructure ecuNetworkData = new DataStructure(EDataStructureType.EcuNetwork, sendMessage);
            DataStructure torneTecNodeData = new DataStructure(EDataStructureType.torneTecNode, sendMessage);

            // Must run before the next two steps because it assigns BDAS, which they pass on.
            InitializeBDAS_Palladion();

            IBusConfigurationManager busConfigurationManager = CreateBusConfigurationManager(messageManager, ecuNetworkData, torneTecNodeData, BDAS);

            // The generators manager needs the FlexRayConfigurationManager, so the bus
            // configuration manager is built first.
            ProjectComponentsContainer guiProcessManager = new ProjectComponentsContainer(busConfigurationManager, CreateGeneratorsManager(busConfigurationManager.FlexRayConfigurationManager, sendMessage), sendMessage);
            // The project manager reads components from the container, so the container is built
            // before it.
            return new GUIMainForm(messageManager, guiProcessManager, CreateProjectManager(sendMessage, guiProcessManager, busConfigurationManager, BDAS), BDAS);
        }

        private static void SendMessageWithToolName(SendMessage sendMessage, MessageIDList messageID)
        {
            sendMessage(messageID, MessagePriority.Informative, null, ToolName);
        }

        private static string ToolName
        {
            get
            {
                // Yields the form "product (version)" from the assembly's product name and
                // version.
                return string.Format("{0} ({1})", 
                    Application.ProductName, Application.ProductVersion);
            }
        }

        private static IBusConfigurationManager CreateBusConfigurationManager(IMessageManagerMessageSaver messageHandler, DataStructure ecuNetworkData, DataStructure torneTecNodeData, IBusDataAccessSupporter busDataAccessSupporter)
        {
            IBusConfigurationManager busConfigurationManager = new torneTec.FlexRayMM.BusConfigurationManager.BusConfigurationManager(messageHandler);
            busConfigurationManager.SetBusDataAccessSupporter(busDataAccessSupporter);

            return busConfigurationManager;
        }

        private static GeneratorsManager.GeneratorsManager CreateGeneratorsManager(IFlexRayConfigurationManager configManager, SendMessage sendMessage)
        {
            return new GeneratorsManager.GeneratorsManager(configManager, sendMessage);
        }

        private static ProjectManager.ProjectManager CreateProjectManager(SendMessage sendMessage, ProjectComponentsContainer guiProcessManager, IBusConfigurationManager configManager, IBusDataAccessSupporter bdas)
        {
            // Each component is cast with as, so one that does not implement
            // IChangableProjectComponent arrives as null.
            return new ProjectManager.ProjectManager
                ((configManager.FlexRayConfigurationManager as IChangableProjectComponent), 
                (guiProcessManager.FIBEXComponent as IChangableProjectComponent),
                (guiProcessManager.GeneratorsManager as IChangableProjectComponent),
                sendMessage, bdas);
        }

        private static string GetLogFilePath()
        {
            string logLocation;

            try
            {
                // If the variable is unset the call returns null and the startup folder is used
                // instead.
                logLocation = Environment.GetEnvironmentVariable("TORNETEC_CONFIG") //The environment variable overrides the log location
                    ?? Application.StartupPath; //Default log location
            }
            catch (SecurityException)
            {
                logLocation = Application.StartupPath;
            }

            // With the variable unset and a startup path of D:\App, the result is
            // D:\App\FlexRayConfigurationTool.log.
            return Path.Combine(logLocation, "FlexRayConfigurationTool.log");
        }

        private static void InitializePalladionFramework()
        {
            FrameworkInitialization fi = new FrameworkInitialization();

            // Access objects are produced by DataKernel.Create from a sequence of streams.
            fi.SetBaseAccessCreationFunc(new Functor<IEnumerable<Stream>, Access>(TorneTec.Hbc.Data.Kernel.DataKernel.Create));

            // Dispatch is keyed by int class ID: objects map to their class's ID, and names are
            // resolved through the meta model to the same ID, so both lookups share one key space.
            fi.SetDispatchFunc<int>(Functor.Create<Access, Functor<IObjectBase, int>>((access) => (objectBase) =>
                                                                                                      objectBase.Class.ID),
                                    Functor.Create<Access, Functor<string, int>>((access) => (name) => access.MetaModelAspect.FindClass(name).ID)); 

            dataManagement = fi.CreateFramework(new string[] { "FlexRayDataModel" });
            dataManagement.MetaInfoAspect.OmitTransactionChecks = true;
        }

        private static void InitializeBDAS_Palladion()
        {
            InitializePalladionFramework();

            // Wraps the freshly created dataManagement; calling this again replaces both static
            // fields.
            BDAS = new BusDataAccessSupporter(dataManagement);
        }

        #endregion // Initializing

        #endregion // Private methods
    }
}
