// Stand-in for AlraLio.ColorEnumerations (vendor colour enumerations and structs).
namespace AlraLio.ColorEnumerations
{
}
