/// <summary>
/// Reloads the recipes on every open.
/// </summary>
public class RecipeBookUI : UIDialogWindow
{
    public AbstractCollectionBookView view;

    private void OnEnable()
    {
        // Each open-recipe event activates the window and refills the view.
        UIEvent.OpenRecipeWindowE += OnMessageReceived;
    }

    private void OnDisable()
    {
        UIEvent.OpenRecipeWindowE -= OnMessageReceived;
    }

    protected override void OnMessageReceived()
    {
        this.Activate();

        // Runs after Activate, so the view receives the book list once the window is active.
        view.SetData(RecipeBook.GetAll());
    }
}
