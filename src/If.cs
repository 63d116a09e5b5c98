public class If
{
}
