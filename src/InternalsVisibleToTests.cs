// The library's test fixtures are built by tests/ATSIICore.Tests.csproj; this lets them reach the library's
// internal members (MeasurementConditionUtility.CompareListsEqual).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ATSIICore.Tests")]
