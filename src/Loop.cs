public class Loop
{
}
