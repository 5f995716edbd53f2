/*
 * Report kinds by number. The tests pass the number as the first command-line argument.
 */
namespace BeReport
{
    public enum ReporterType
    {
        TEST = 0,
        FRICTION_PILE = 1,
        BENT_CAP = 2,
        SINKING_PILE = 3,
        SOCKETED_PILE = 4
    }
}
