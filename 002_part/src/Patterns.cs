namespace Stuff.Patterns
{
}
