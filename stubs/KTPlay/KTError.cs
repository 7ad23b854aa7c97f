// Stand-in for the KTPlay SDK's KTError, the error a KTPlay call answers with.
public class KTError
{
}
