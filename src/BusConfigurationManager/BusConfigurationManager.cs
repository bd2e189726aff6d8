/*
 * Defines the bus configuration manager contract and a class that implements it. The class creates
 * its own FlexRay configuration manager when it is constructed and exposes it read-only. It takes
 * a message saver in its constructor. The bus data access supporter is supplied later, through a
 * setter.
 */
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.FlexRayMM.BusConfigurationManager.Interfaces;
using torneTec.FlexRayMM.FlexRayConfigurationManager.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.BusConfigurationManager.Interfaces
{
    public interface IBusConfigurationManager
    {
        IFlexRayConfigurationManager FlexRayConfigurationManager { get; }

        /// <summary>
        /// Each call replaces any supporter set before. The manager can be constructed before a
        /// supporter exists.
        /// </summary>
        void SetBusDataAccessSupporter(IBusDataAccessSupporter busDataAccessSupporter);
    }
}

namespace torneTec.FlexRayMM.BusConfigurationManager
{
    public class BusConfigurationManager : IBusConfigurationManager
    {
        private readonly IMessageManagerMessageSaver messageHandler;
        /// <summary>
        /// This is created once per instance, so the FlexRayConfigurationManager property returns
        /// the same object on every read.
        /// </summary>
        private readonly IFlexRayConfigurationManager flexRayConfigurationManager = new torneTec.FlexRayMM.FlexRayConfigurationManager.FlexRayConfigurationManager();
        /// <summary>
        /// This is not readonly. It stays null until SetBusDataAccessSupporter is called.
        /// </summary>
        private IBusDataAccessSupporter busDataAccessSupporter;

        public BusConfigurationManager(IMessageManagerMessageSaver messageHandler)
        {
            this.messageHandler = messageHandler;
        }

        public IFlexRayConfigurationManager FlexRayConfigurationManager
        {
            get { return flexRayConfigurationManager; }
        }

        public void SetBusDataAccessSupporter(IBusDataAccessSupporter busDataAccessSupporter)
        {
            this.busDataAccessSupporter = busDataAccessSupporter;
        }
    }
}
