/*
 * Holds one generated-description record as plain settable properties, plus a read-only text form
 * of its generation time built on demand from those properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALSAVELBusinesslink;

namespace GalroLor
{
    // Reprezentacja instancji klasy - dla tabeli wygenerowane opisy

    public class GeniusWygenerowanyOpis
    {
        public int id { get; set; } 
        public int id_firmy { get; set; } 
        public int prg_kod { get; set; } 
        public int id_def { get; set; } 
        public int id_rekordu { get; set; } 
        public string nazwa_tabeli { get; set; } 
        public string kod_jezyka { get; set; } 
        public string jezyk { get; set; } 
        public DateTime data_generowania { get; set; } 
        public string wygenerowany_opis { get; set; } 
        public int epunkty { get; set; } 
        public int kolor { get; set; } 

        // Data generowania jako tekst
        public string wygenerowanos 
        {
            // Recomputed on every read from data_generowania, so it always matches the current
            // value; date and time both use the current culture's short formats, joined by one
            // space.
            get { return data_generowania.ToShortDateString() + " " + data_generowania.ToShortTimeString(); }
        }
    }
}
