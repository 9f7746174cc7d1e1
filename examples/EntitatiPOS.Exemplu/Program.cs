/*
 * Builds a small sample catalogue, including a bundle, and stores it in a ProdusAbstractMgr. It
 * prints every item, then filters the items by a combined category and price criterion, and then
 * writes the list to an XML file and reads it back to show the round trip.
 */
using System;
using System.Collections.Generic;
using EntitatiPOS;

// The XML path comes from the first command-line argument, or from a file name relative to the
// working directory when no argument is given.
var fisier = args.Length > 0 ? args[0] : "produse.xml";

var telefon = new Produs(1, "Telefon", "P1", "Acme", 1200, "Electronice");
var husa = new Produs(2, "Husa", "P2", "Acme", 40, "Accesorii electronice");
var garantie = new Serviciu(3, "Garantie", "S1", "Acme", 150, "Servicii");
var pachet = new Pachet { Id = 4, Nume = "Oferta", CodIntern = "K1", Categorie = "Pachete" };
pachet.AdaugaElement(telefon);
pachet.AdaugaElement(husa); // refuzat: un pachet tine cel mult un produs
pachet.AdaugaElement(garantie);

var mgr = new ProdusAbstractMgr();
mgr.Adauga(telefon);
mgr.Adauga(husa);
mgr.Adauga(garantie);
mgr.Adauga(pachet);

Console.WriteLine("Toate:");
mgr.GetToate().ForEach(Console.WriteLine);

Console.WriteLine("Electronice de cel mult 100 RON:");
// An item passes only if its category contains "electronice" and its price is at most 100, because
// the tests expect CriteriuCompus to require every criterion it holds.
var criteriu = new CriteriuCompus(new List<ICriteriu> { new CriteriuCategorie("electronice"), new CriteriuPretMaxim(100) });
foreach (var p in new FiltrareSimpla().Filtreaza(mgr.GetToate(), criteriu))
    Console.WriteLine(p);

// SaveToXml must run before LoadFromXml, because the load reads back the same file that was just
// written.
SerializareHelper.SaveToXml(mgr.GetToate(), fisier);
Console.WriteLine($"Incarcate din {fisier}:");
SerializareHelper.LoadFromXml(fisier).ForEach(Console.WriteLine);
