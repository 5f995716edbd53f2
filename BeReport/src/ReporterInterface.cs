/*
 * Static entry points, one per report type. Each creates its report in a using block, sets
 * DataFileName and FileName, and then calls CreateReport, so the report is disposed even if
 * generation throws.
 */
using System;

namespace BeReport
{
public class ReporterInterface
{

    public static void CreateTestReporter(String reportPath)
    {
        using (TestWord pl = new TestWord())
        {
            // The test report uses the fixed data file test.txt, resolved against the working
            // directory.
            pl.DataFileName = "test.txt";
            pl.FileName = reportPath;
            pl.CreateReport();
        }
    }


    public static void CreateFrictionPileLengthReporter(String dataPath, String reportPath)
    {
        using (BeFrictionPileReport r = new BeFrictionPileReport())
        {
            r.DataFileName = dataPath;
            r.FileName = reportPath;
            r.CreateReport();
        }
    }

    public static void CreateSinkingPileLengthReporter(String dataPath, String reportPath)
    {
        using (BeSinkingPileReport r = new BeSinkingPileReport())
        {
            r.DataFileName = dataPath;
            r.FileName = reportPath;
            r.CreateReport();
        }
    }

    public static void CreateSocketedPileLengthReporter(String dataPath, String reportPath)
    {
        using (BeSocketedPileReport r = new BeSocketedPileReport())
        {
            r.DataFileName = dataPath;
            r.FileName = reportPath;
            r.CreateReport();
        }
    }

    public static void CreateBentCapReporter(String dataPath, String reportPath)
    {
        using (BeBentCapReport r = new BeBentCapReport())
        {
            r.DataFileName = dataPath;
            r.FileName = reportPath;
            r.CreateReport(); 
        }
    }
}
}
