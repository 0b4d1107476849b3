/*
 * Collects the results of a test run for one class into a report. The constructor stamps the start
 * time; TestStarted counts a test, and TestComplete records its outcome and bumps the matching
 * counter. AllTestsPassed then judges the run from those counters, so each started test needs a
 * TestComplete call.
 */
using System;
using System.Collections.Generic;

namespace PlayFab.UUnit
{
    /// <summary>
    /// Custom test listener for gathering test reports.
    /// </summary>
    public class UUnitTestReport
    {
        /// <summary>
        /// Readonly only fixes the reference; the methods below keep changing its fields.
        /// </summary>
        public readonly TestSuiteReport InternalReport = new TestSuiteReport();

        public UUnitTestReport(string classname)
        {
            InternalReport.name = classname;
            InternalReport.timestamp = DateTime.UtcNow;
        }

        public void TestStarted()
        {
            InternalReport.tests++;
        }

        public void TestComplete(string testName, UUnitFinishState finishState, long stopwatchMs, string message, string stacktrace)
        {
            var testResult = new TestCaseReport();
            testResult.message = message;
            testResult.stacktrace = stacktrace;
            testResult.classname = InternalReport.name;
            testResult.failureText = finishState.ToString();
            testResult.finishState = finishState;
            testResult.name = testName;
            testResult.time = TimeSpan.FromMilliseconds(stopwatchMs);

            // The list is created on the first result, so it stays null until a test completes.
            if (InternalReport.testResults == null)
                InternalReport.testResults = new List<TestCaseReport>();
            InternalReport.testResults.Add(testResult);

            // A state other than these three is still listed but adds to no counter.
            switch (finishState)
            {
                case UUnitFinishState.PASSED:
                    InternalReport.passed++;
                    break;
                case UUnitFinishState.FAILED:
                    InternalReport.failures++;
                    break;
                case UUnitFinishState.SKIPPED:
                    InternalReport.skipped++;
                    break;
            }
            // Suite time is elapsed time since construction, refreshed after every completed case.
            InternalReport.time = DateTime.UtcNow - InternalReport.timestamp;
        }

        public bool AllTestsPassed()
        {
            // With 5 started, 4 passed, 1 skipped and 0 failures this is true; a started test that
            // never completes leaves the sum short and gives false, as does a run with no tests.
            return InternalReport.tests > 0 && InternalReport.tests == InternalReport.passed + InternalReport.skipped && InternalReport.failures == 0;
        }
    }

    public class TestSuiteReport
    {
        public List<TestCaseReport> testResults;
        // ReSharper disable once InconsistentNaming
        public string name;
        /// <summary>
        /// The errors count and the properties map are not set in this file.
        /// </summary>
        public int tests, failures, errors, skipped;
        public TimeSpan time;
        public DateTime timestamp;
        public Dictionary<string, string> properties;

        /// <summary>
        /// Kept apart from the other counters and compared against tests in AllTestsPassed.
        /// </summary>
        public int passed;
    }

    public class TestCaseReport
    {
        public string classname;
        // ReSharper disable once InconsistentNaming
        public string name;
        public TimeSpan time;

        public string message;
        public string failureText;
        public UUnitFinishState finishState;
        public string stacktrace;
    }

    /// <summary>
    /// Marks methods as tests; it carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UUnitTestAttribute : Attribute
    {
    }
}
