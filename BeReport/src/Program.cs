/*
 * Command-line entry point: args[0] selects the report type, args[1] is the data file and args[2]
 * the output report path.
 */
namespace BeReport
{
  class Program
    {
        static void Main(string[] args)
        {
            // int.Parse throws on a non-numeric type. TEST uses only args[2], but args still needs
            // three entries, and an unmatched number does nothing.
            int reporterType = int.Parse(args[0]);

            switch (reporterType)
            {
                case (int)ReporterType.TEST:
                    ReporterInterface.CreateTestReporter(args[2]);
                    break;

                case (int)ReporterType.FRICTION_PILE:
                    ReporterInterface.CreateFrictionPileLengthReporter(args[1], args[2]);
                    break;

                case (int)ReporterType.BENT_CAP:
                    ReporterInterface.CreateBentCapReporter(args[1], args[2]);
                    break;

                case (int)ReporterType.SINKING_PILE:
                    ReporterInterface.CreateSinkingPileLengthReporter(args[1], args[2]);
                    break;

                case (int)ReporterType.SOCKETED_PILE:
                    ReporterInterface.CreateSocketedPileLengthReporter(args[1], args[2]);
                    break;

                default:
                    break;

            }
        }
    }
}
