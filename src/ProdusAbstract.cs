using System.Xml.Serialization;

/// <summary>
/// Clasa abstracta ce defineste structura unui produs sau serviciu dintr-un POS.
/// Orice produs sau serviciu trebuie sa extinda aceasta clasa.
/// </summary>
[XmlInclude(typeof(EntitatiPOS.Produs))]
[XmlInclude(typeof(EntitatiPOS.Serviciu))]
[XmlInclude(typeof(EntitatiPOS.Pachet))]
public abstract class ProdusAbstract
{
    public int Id { get; set; }
    public string Nume { get; set; }
    public string CodIntern { get; set; }
    public string Producator { get; set; }
    /// <summary>
    /// Prices are whole RON, since Pret is an int.
    /// </summary>
    public int Pret { get; set; }
    public string Categorie { get; set; }

    // Constructori
    public ProdusAbstract() { }
    public ProdusAbstract(int id, string nume, string cod, string producator, int pret, string categorie)
    {
        Id = id;
        Nume = nume;
        CodIntern = cod;
        Producator = producator;
        Pret = pret;
        Categorie = categorie;
    }

    // Verificare daca o instanta poate fi adaugata in Pachet
    public virtual bool CanAddToPackage(EntitatiPOS.Pachet pachet) => true;

    // Suprascriere ToString() pentru afisare personalizata
    public override string ToString()
    {
        return $"{this.GetType().Name}: {Nume} ({CodIntern}) - {Categorie} - {Pret} RON";
    }
}
