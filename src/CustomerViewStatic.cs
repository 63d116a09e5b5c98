public class CustomerViewStatic : CustomerView
{
}
