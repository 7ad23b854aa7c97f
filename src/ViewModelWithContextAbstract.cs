/*
 * Keeps a Context and passes each newly set one on to RootContext.SetContext.
 */
using EZData;

public class ViewModelWithContextAbstract : DeprecatedViewModelAbstract
{
    private Context context;

    protected Context Context
    {
        get
        {
            return context;
        }
        set
        {
            context = value;
            RootContext.SetContext(context);
        }
    }
}
