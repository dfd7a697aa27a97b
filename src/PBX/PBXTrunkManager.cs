/*
 * Static helpers that insert, delete and look up PBXTrunk rows through the PBX data source's
 * object broker. Lookups build each trunk through the broker constructor named "通过中继线号创建", passing
 * the FTRUNKID column as its argument.
 */
using TELRAVIK.Data;

namespace TELRAVIK.Hardware.PBX
{
    public class PBXTrunkManager
    {
       
        public static PBXTrunk NewTrunk(string trunkId, string telCode, string remark)
        {
            // The constructor also sets oldTrunkId, so a later Update on the returned trunk finds
            // the row inserted below.
            PBXTrunk trunk = new PBXTrunk(trunkId);
            trunk.TelCode = telCode;
            trunk.Remark = remark;

            PBXSysInfo.DbSource.ObjectBroker.Insert(trunk);
            return trunk;
        }

        
        public static void DelTrunk(string trunkId)
        {
            // Deletes by key without loading the trunk first.
            PBXSysInfo.DbSource.ObjectBroker.Delete(typeof(PBXTrunk),
                new Key(true, "trunkId", trunkId));
        }

       
        public static void DelTrunk(PBXTrunk trunk)
        {
            // A null trunk is ignored.
            if (trunk == null) return;
            PBXSysInfo.DbSource.ObjectBroker.Delete(trunk);
        }

        
        public static PBXTrunk GetTrunk(string trunkId)
        {
            // The result is cast with as, so anything that is not a PBXTrunk comes back as null.
            return PBXSysInfo.DbSource.ObjectBroker.GetObjectByConstructor(typeof(PBXTrunk),
                new Key(true, "trunkId", trunkId), "通过中继线号创建", FieldValue.Get("FTRUNKID")) as PBXTrunk;
            
        }

        
        public static PBXTrunk[] GetTrunks(FilterSentence where, OrderBySentence sortBy)
        {
            return (PBXTrunk[])PBXSysInfo.DbSource.ObjectBroker.GetObjectsByConstructor(
                typeof(PBXTrunk), where, sortBy, "通过中继线号创建", FieldValue.Get("FTRUNKID"));
        }

        public static PBXTrunk[] GetTrunks()
        {
            // Passes empty filter and sort strings instead of sentence objects.
            return (PBXTrunk[])PBXSysInfo.DbSource.ObjectBroker.GetObjectsByConstructor(typeof(PBXTrunk),
                "", "", "通过中继线号创建", FieldValue.Get("FTRUNKID"));
        }
    }
}
