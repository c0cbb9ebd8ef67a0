/// <summary>
/// Holds one settable string, starting empty; the two read-only properties never read it and give
/// false and an empty string.
/// </summary>
public class CodiceFiscale
{
    string _CodiceFiscale = "";
    public string CodiceFiscale1
    {
        get { return _CodiceFiscale; }
        set
        {
            _CodiceFiscale = value;
        }
    }
    public bool Esatto
    {
        get
        {
            return false;
        }
    }
    public string CodiceFiscaleValidato
    {
        get
        {
            return string.Empty;
        }
    }

}
