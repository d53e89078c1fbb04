// Stand-in for the platform's BPM function engine (BPM.BusinessFacade.IC).
namespace BPM.BusinessFacade.IC
{
    public class FunctionHelperFacade
    {
    }
}
