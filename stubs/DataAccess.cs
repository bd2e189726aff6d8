// Stand-in for the outside object-data framework and the bus data access supporter built on it,
// which can't be had here. It keeps what Program.cs sets up and hands out a plain Access whose
// meta model gives each class name its own ID; it loads no data model.
using System.Collections.Generic;
using System.IO;
using TorneTec.Hbc.Data;
using torneTec.Bus.Common.BusDataAccessSupporter.Interfaces;
using torneTec.Common.Foundation.BasicDataStructureInterfaces;

namespace torneTec.Common.Foundation.BasicDataStructureInterfaces
{
    public delegate TResult Functor<T, TResult>(T arg);

    public static class Functor
    {
        public static Functor<T, TResult> Create<T, TResult>(Functor<T, TResult> functor)
        {
            return functor;
        }
    }
}

namespace TorneTec.Hbc.Data
{
    public class MetaClass
    {
        public int ID { get; set; }
    }

    public interface IObjectBase
    {
        MetaClass Class { get; }
    }

    public class MetaModelAspect
    {
        private readonly Dictionary<string, MetaClass> classes = new Dictionary<string, MetaClass>();

        public MetaClass FindClass(string name)
        {
            MetaClass metaClass;
            if (!classes.TryGetValue(name, out metaClass))
            {
                metaClass = new MetaClass { ID = classes.Count + 1 };
                classes.Add(name, metaClass);
            }
            return metaClass;
        }
    }

    public class MetaInfoAspect
    {
        public bool OmitTransactionChecks { get; set; }
    }

    public class Access
    {
        public readonly MetaModelAspect MetaModelAspect = new MetaModelAspect();
        public readonly MetaInfoAspect MetaInfoAspect = new MetaInfoAspect();
    }
}

namespace TorneTec.Hbc.Data.Kernel
{
    public static class DataKernel
    {
        public static Access Create(IEnumerable<Stream> models)
        {
            return new Access();
        }
    }
}

namespace TorneTec.Hbc.Data.Management
{
    public class FrameworkInitialization
    {
        private Functor<IEnumerable<Stream>, Access> baseAccessCreationFunc;
        private object objectDispatchFunc;
        private object nameDispatchFunc;

        public void SetBaseAccessCreationFunc(Functor<IEnumerable<Stream>, Access> creationFunc)
        {
            baseAccessCreationFunc = creationFunc;
        }

        public void SetDispatchFunc<TKey>(Functor<Access, Functor<IObjectBase, TKey>> objectDispatchFunc, Functor<Access, Functor<string, TKey>> nameDispatchFunc)
        {
            this.objectDispatchFunc = objectDispatchFunc;
            this.nameDispatchFunc = nameDispatchFunc;
        }

        public Access CreateFramework(string[] dataModelNames)
        {
            return baseAccessCreationFunc(new Stream[0]);
        }
    }
}

namespace torneTec.Bus.Common.BusDataAccessSupporter.Interfaces
{
    public interface IBusDataAccessSupporter
    {
    }
}

namespace torneTec.Bus.Common.BusDataAccessSupporter.Palladion
{
    public class BusDataAccessSupporter : IBusDataAccessSupporter
    {
        private readonly Access access;

        public BusDataAccessSupporter(Access access)
        {
            this.access = access;
        }
    }
}
