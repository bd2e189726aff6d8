/*
 * Defines the two kinds of data structure, and a class that fixes one kind together with a
 * SendMessage delegate at construction.
 */
using torneTec.FlexRayMM.FlexRayDataModel.Interfaces;
using torneTec.FlexRayMM.MessageManager.Interfaces;

namespace torneTec.FlexRayMM.FlexRayDataModel.Interfaces
{
    /// <summary>
    /// EcuNetwork has the value 0 and torneTecNode has 1, so a default EDataStructureType is
    /// EcuNetwork.
    /// </summary>
    public enum EDataStructureType
    {
        EcuNetwork,
        torneTecNode
    }
}

namespace torneTec.FlexRayMM.FlexRayDataModel
{
    public class DataStructure
    {
        private readonly EDataStructureType dataStructureType;
        private readonly SendMessage sendMessage;

        public DataStructure(EDataStructureType dataStructureType, SendMessage sendMessage)
        {
            this.dataStructureType = dataStructureType;
            this.sendMessage = sendMessage;
        }
    }
}
