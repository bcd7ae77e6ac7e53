// The first commit built its whole test fixtures into the library; here tests/ATSIICore.Tests.csproj builds them,
// and they reach the library's internal members as before (MeasurementConditionUtility.CompareListsEqual).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ATSIICore.Tests")]
