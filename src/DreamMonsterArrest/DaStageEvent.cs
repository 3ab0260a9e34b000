/*
 * Adds nothing to DaStageObject, giving events their own component type.
 */
namespace Zensator.DreamMonsterArrest
{
    public class DaStageEvent : DaStageObject
    {
    }
}
