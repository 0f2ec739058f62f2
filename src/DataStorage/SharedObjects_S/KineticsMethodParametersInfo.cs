namespace Pegasus.DataStorage.SharedObjects_S
{
    public class KineticsMethodParametersInfo
    {
    }
}
