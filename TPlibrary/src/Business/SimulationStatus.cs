/*
 * Outcome of a run: all signs arrived, or some stayed blocked.
 */
namespace TP_library.Business
{
    public enum SimulationStatus { Successfull, SomeOfSignStayBlocked }
}
