/*
 * Defines the product catalogue for a point-of-sale system. ICriteriu predicates test a product,
 * CriteriuCompus joins them with AND, and FiltrareSimpla streams the products that pass. Pachet
 * groups products and services, and each element decides through CanAddToPackage whether it may
 * join a given package. SerializareHelper writes and reads whole product lists as XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EntitatiPOS
{
    public class CriteriuCategorie : ICriteriu
    {
        private readonly string categorie;
        public CriteriuCategorie(string cat) => categorie = cat;

        /// <summary>
        /// A null Categorie counts as empty. Both sides are lowercased, so the test is a
        /// case-insensitive substring match: criterion "electr" accepts category "Electronice".
        /// </summary>
        public bool IsIndeplinit(ProdusAbstract produs)
            => (produs.Categorie ?? "").ToLower().Contains(categorie.ToLower());
    }

    public class CriteriuCompus : ICriteriu
    {
        private readonly List<ICriteriu> criterii;

        public CriteriuCompus(List<ICriteriu> criterii)
        {
            this.criterii = criterii;
        }

        public bool IsIndeplinit(ProdusAbstract produs)
        {
            // TrueForAll returns true for an empty list, so a composite with no criteria accepts
            // every product.
            return criterii.TrueForAll(c => c.IsIndeplinit(produs));
        }
    }

    public class CriteriuPretMaxim : ICriteriu
    {
        private readonly int pretMaxim;
        public CriteriuPretMaxim(int pret) => pretMaxim = pret;

        /// <summary>
        /// The bound is inclusive: with a maximum of 100, a product priced exactly 100 passes.
        /// </summary>
        public bool IsIndeplinit(ProdusAbstract produs)
            => produs.Pret <= pretMaxim;
    }

    public class FiltrareSimpla : IFiltrare
    {
        /// <summary>
        /// This is an iterator, so nothing is tested until the caller enumerates the result. Each
        /// new enumeration runs the criterion again on the current contents of lista.
        /// </summary>
        public IEnumerable<ProdusAbstract> Filtreaza(IEnumerable<ProdusAbstract> lista, ICriteriu criteriu)
        {
            foreach (var item in lista)
                if (criteriu.IsIndeplinit(item))
                    yield return item;
        }
    }

    public class Pachet : ProdusAbstract, IPackageable
    {
        /// <summary>
        /// This is the list that is actually stored and serialized. Elemente is only a converted
        /// view of it.
        /// </summary>
        public List<ProdusAbstract> ElementeSerializabile { get; set; } = new List<ProdusAbstract>();

        [System.Xml.Serialization.XmlIgnore]
        public List<IPackageable> Elemente
        {
            // The getter builds a new list on every read. Adding to the returned list does not
            // change the package, so use AdaugaElement instead.
            get => ElementeSerializabile.Cast<IPackageable>().ToList();
            set => ElementeSerializabile = value.Cast<ProdusAbstract>().ToList();
        }

        public Pachet() { }

        public void AdaugaElement(IPackageable element)
        {
            // The element itself decides whether it may be added. If it refuses, it is dropped
            // without an error. The cast that follows requires the element to derive from
            // ProdusAbstract.
            if (element.CanAddToPackage(this))
                ElementeSerializabile.Add((ProdusAbstract)element);
        }

        public int CalculeazaPret()
        {
            // The total is the sum of the direct elements' Pret values; the package's own Pret is
            // not used. For example, a product at 50 plus a service at 30 gives 80.
            return ElementeSerializabile.Sum(e => e.Pret);
        }

        public override string ToString()
        {
            return $"Pachet ({Categorie}) - {ElementeSerializabile.Count} elemente - {CalculeazaPret()} RON";
        }

        public override bool CanAddToPackage(Pachet pachet) => false; // Pachetul nu poate fi adaugat intr-un alt pachet
    }

    public class Produs : ProdusAbstract, IPackageable
    {
        public Produs() { }
        public Produs(int id, string nume, string cod, string producator, int pret, string categorie)
            : base(id, nume, cod, producator, pret, categorie) { }

        public override bool CanAddToPackage(Pachet pachet)
        {
            // Nu poate exista mai mult de un produs intr-un pachet
            return pachet.Elemente.Count(e => e is Produs) == 0;
        }
    }

    public class ProdusAbstractMgr
    {
        public List<ProdusAbstract> Elemente { get; set; } = new List<ProdusAbstract>();
        public void Adauga(ProdusAbstract p) => Elemente.Add(p);
        /// <summary>
        /// This returns the live list, not a copy, so changes made by the caller also change the
        /// manager's contents.
        /// </summary>
        public List<ProdusAbstract> GetToate() => Elemente;
    }

    public static class SerializareHelper
    {
        // The known subtypes must be listed so the serializer can write and read the derived
        // elements, including those inside ElementeSerializabile. It is built once, since each
        // serializer made with extra types loads a new assembly that is never unloaded.
        private static readonly System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(
                typeof(List<ProdusAbstract>),
                new Type[] { typeof(Produs), typeof(Serviciu), typeof(Pachet) });

        public static void SaveToXml(List<ProdusAbstract> lista, string filePath)
        {
            using (var writer = new System.IO.StreamWriter(filePath))
            {
                serializer.Serialize(writer, lista);
            }
        }

        public static List<ProdusAbstract> LoadFromXml(string filePath)
        {
            using (var reader = new System.IO.StreamReader(filePath))
            {
                return (List<ProdusAbstract>)serializer.Deserialize(reader);
            }
        }
    }

    public class Serviciu : ProdusAbstract, IPackageable
    {
        public Serviciu() { }
        public Serviciu(int id, string nume, string cod, string producator, int pret, string categorie)
            : base(id, nume, cod, producator, pret, categorie) { }

        public override bool CanAddToPackage(Pachet pachet) => true;
    }

    public interface ICriteriu
    {
        bool IsIndeplinit(ProdusAbstract produs);
    }

    public interface IFiltrare
    {
        IEnumerable<ProdusAbstract> Filtreaza(IEnumerable<ProdusAbstract> lista, ICriteriu criteriu);
    }

    public interface IPackageable
    {
        bool CanAddToPackage(Pachet pachet);
    }

    public class Class1
    {
        public Class1() { }
    }
}
