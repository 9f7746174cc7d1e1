/*
 * These xUnit tests set the expected behaviour of the criteria, of filtering, of the bundle's add
 * rules and price, of the manager, of XML save and load, and of ToString. Every test builds fresh
 * items from the two fixture helpers, so no test depends on state left by another.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EntitatiPOS;
using Xunit;

public class EntitatiPOSTests
{
    /// <summary>
    /// The prices here (50 and 30) are the values that the price-limit and bundle-sum assertions
    /// below depend on.
    /// </summary>
    private static Produs Telefon() => new Produs(1, "Telefon", "P1", "Acme", 50, "Electronice");
    private static Serviciu Garantie() => new Serviciu(2, "Garantie", "S1", "Acme", 30, "Servicii extinse");

    [Fact]
    public void Filtreaza_DupaCriteriuCompus()
    {
        var lista = new List<ProdusAbstract> { Telefon(), Garantie(), new Produs(3, "Laptop", "P2", "Acme", 900, "electronice") };
        // Category matching ignores case and looks for a substring, so "ELECTRON" matches both
        // phones. The price limit of 50 then drops the 900 laptop, which leaves only Telefon.
        var criteriu = new CriteriuCompus(new List<ICriteriu> { new CriteriuCategorie("ELECTRON"), new CriteriuPretMaxim(50) });

        Assert.Equal(new[] { "Telefon" }, new FiltrareSimpla().Filtreaza(lista, criteriu).Select(p => p.Nume));
    }

    [Fact]
    public void Criterii_RegulileDeBaza()
    {
        Assert.True(new CriteriuCategorie("extinse").IsIndeplinit(Garantie()));
        Assert.False(new CriteriuCategorie("hrana").IsIndeplinit(Garantie()));
        Assert.True(new CriteriuPretMaxim(50).IsIndeplinit(Telefon()));
        // The price limit includes its bound, so a limit of 50 accepts a price of 50 and a limit
        // of 49 rejects it.
        Assert.False(new CriteriuPretMaxim(49).IsIndeplinit(Telefon()));
        // A compound criterion with no members accepts any item.
        Assert.True(new CriteriuCompus(new List<ICriteriu>()).IsIndeplinit(Telefon()));
        Assert.False(new CriteriuCompus(new List<ICriteriu> { new CriteriuPretMaxim(100), new CriteriuCategorie("hrana") }).IsIndeplinit(Telefon()));
    }

    [Fact]
    public void Pachet_AdaugaElementeSiCalculeazaPretul()
    {
        var pachet = new Pachet { Pret = 1000 };
        pachet.AdaugaElement(Telefon());
        pachet.AdaugaElement(Garantie());

        Assert.Equal(2, pachet.Elemente.Count);
        // The bundle price is the sum of its elements, 50 + 30 = 80, and the Pret of 1000 set on
        // the bundle is ignored.
        Assert.Equal(80, pachet.CalculeazaPret());
    }

    [Fact]
    public void Pachet_RegulileDeAdaugare()
    {
        var pachet = new Pachet();
        pachet.AdaugaElement(Telefon());
        // A second product is refused, because a bundle keeps at most one product.
        pachet.AdaugaElement(new Produs(3, "Laptop", "P2", "Acme", 900, "Electronice"));
        pachet.AdaugaElement(Garantie());
        // The same service may be added twice, and both copies are kept.
        pachet.AdaugaElement(Garantie());
        // A nested bundle is refused, so the elements end up as one product followed by two
        // services.
        pachet.AdaugaElement(new Pachet());

        Assert.Equal(new[] { "Produs", "Serviciu", "Serviciu" }, pachet.Elemente.Select(e => e.GetType().Name));
    }

    [Fact]
    public void Mgr_PastreazaElementele()
    {
        var mgr = new ProdusAbstractMgr();
        var telefon = Telefon();
        mgr.Adauga(telefon);
        mgr.Adauga(Garantie());

        Assert.Equal(2, mgr.GetToate().Count);
        // The manager holds the instance it was given, not a copy, and keeps the order in which
        // items were added.
        Assert.Same(telefon, mgr.GetToate()[0]);
    }

    [Fact]
    public void Xml_SalvareSiIncarcare()
    {
        var pachet = new Pachet { Nume = "Oferta", Categorie = "Pachete" };
        pachet.AdaugaElement(Telefon());
        pachet.AdaugaElement(Garantie());
        // The test writes to a temporary file, and the finally block deletes it even when an
        // assertion fails.
        var fisier = Path.GetTempFileName();
        try
        {
            SerializareHelper.SaveToXml(new List<ProdusAbstract> { Telefon(), Garantie(), pachet }, fisier);
            var lista = SerializareHelper.LoadFromXml(fisier);

            Assert.IsType<Produs>(lista[0]);
            Assert.Equal(Telefon().ToString(), lista[0].ToString());
            Assert.IsType<Serviciu>(lista[1]);
            Assert.Equal(Garantie().ToString(), lista[1].ToString());
            var incarcat = Assert.IsType<Pachet>(lista[2]);
            Assert.Equal("Oferta", incarcat.Nume);
            // The bundle's elements come back through ElementeSerializabile, in order and with
            // their concrete types.
            Assert.Equal(new[] { "Telefon", "Garantie" }, incarcat.ElementeSerializabile.Select(e => e.Nume));
            Assert.IsType<Produs>(incarcat.ElementeSerializabile[0]);
            Assert.IsType<Serviciu>(incarcat.ElementeSerializabile[1]);
        }
        finally
        {
            File.Delete(fisier);
        }
    }

    [Fact]
    public void ToString_OLinieDeText()
    {
        var pachet = new Pachet { Categorie = "Pachete" };
        pachet.AdaugaElement(Telefon());
        pachet.AdaugaElement(Garantie());

        Assert.Equal("Produs: Telefon (P1) - Electronice - 50 RON", Telefon().ToString());
        // The bundle text shows its category, its element count and the summed price rather than a
        // name.
        Assert.Equal("Pachet (Pachete) - 2 elemente - 80 RON", pachet.ToString());
    }
}
