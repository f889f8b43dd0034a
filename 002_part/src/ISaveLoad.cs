public interface ISaveLoad
{
}
