using System;
using System.Collections.Generic;
using System.IO;

namespace VCSImpiccato
{
    /// <summary>
    /// Classe del gioco dell'impiccato.
    /// </summary>
    public class CImpiccato
    {
        /// <summary>
        /// The order of these values matters only to the switches below, which select by name and
        /// not by number.
        /// </summary>
        public enum Lingue{ITA, FR, SP, ING }

        /// <summary>
        /// Contiene la parola segreta scelta casualmente.
        /// </summary>
        public string Parola;
        /// <summary>
        /// Parola nascosta da visualizzare.
        /// </summary>
        public string ParolaNascosta;
        /// <summary>
        /// Contiene le tentativi cui il giocatore ha a disposizione.
        /// </summary>
        public int nVite;
        /// <summary>
        ///  Lingua corrente
        /// </summary>
        public Lingue lingua;
        /// <summary>
        ///  Gioco in MicroLingua
        /// </summary>
        public bool MicroLingua;

        public int Punteggio;
        public int tempo;

        /// <summary>
        /// Lista delle parole custodite nel file.
        /// </summary>
        List<string> listaParole;

        public CImpiccato()
        {
            InizializzaGioco();
            lingua  = Lingue.ING;
            MicroLingua = false;
            Punteggio = 0;
            // Default time value; CalcolaPunteggio compares it against 20.
            tempo = 30;
        }

        /// <summary>
        /// Il metodo assegna il file corretto in base alla lingua impostata, poi
        /// legge le parole dal file e e le salva all'interno della lista.
        /// </summary>
        public void CaricaParole()
        {
            // A fresh list on each call, so changing language or MicroLingua and reloading never
            // mixes word lists.
            listaParole = new List<string>();

            string nomeF = "";

            // Only English and French have a MicroLingua file; Italian and Spanish ignore the
            // flag.
            switch (lingua)
            {
                case Lingue.ITA:
                    nomeF = "Parole.txt";
                    break;

                case Lingue.ING:
                    if (MicroLingua)
                    {
                        nomeF = "Words_MicroLanguage.txt";
                    }
                    else
                    {
                        nomeF = "Words.txt";
                    }
                    break;

                case Lingue.FR:
                    if (MicroLingua)
                    {
                        nomeF = "Mot_MicroLangage.txt";
                    }
                    else
                    {
                        nomeF = "Mot.txt";
                    }
                    break;

                case Lingue.SP:
                    nomeF = "Palabra.txt";
                    break;

                default:
                    nomeF = "Parole.txt";
                    break;
            }

            // The file name is relative, so it is resolved from the current working directory. A
            // missing file throws out of this method.
            StreamReader f = new StreamReader(nomeF);
            string riga = f.ReadLine();
            while (riga != null)
            {
                // Every line is kept as it is, including blank lines, so a blank line becomes a
                // word that InizializzaParolaNascosta cannot mask.
                listaParole.Add(riga);
                riga = f.ReadLine();
            }

            f.Close();
        }

        /// <summary>
        /// Il metodo inizializza i parametri di gioco.
        /// </summary>
        void InizializzaGioco()
        {
            Parola = "";
            ParolaNascosta = "";
            // Six wrong guesses are allowed before nVite reaches zero.
            nVite = 6;
        }

        /// <summary>
        /// Metodo che sceglie casualmente una parola dalla lista delle parole.
        /// </summary>
        public void EstraiParola()
        {
            // CaricaParole must run first. An empty list makes Next(0) return 0 and the indexing
            // throw.
            InizializzaGioco();

            // Creo il generatore di numeri casuali.
            Random r = new Random();

            // Estraggo un numero a caso nel range del numero delle parole.
            int nParola = r.Next(listaParole.Count);

            // Prelevo la parola.
            Parola = listaParole[nParola];

            InizializzaParolaNascosta();
        }

        /// <summary>
        /// Il metodo inizializza la parola da visualizzare.
        /// </summary>
        void InizializzaParolaNascosta()
        {
            int i;
            int len = Parola.Length;

            // The first and last letters stay visible and the inner ones become dashes, so "CASA"
            // gives "C--A". The word must have at least one character.
            ParolaNascosta += Parola[0];

            for (i = 1; i < len-1; i++)
            {
                ParolaNascosta += "-";
            }

            ParolaNascosta += Parola[len-1];
        }

        /// <summary>
        ///Metodo che calcola il punteggio al termine del gioco.
        /// </summary>
        public void CalcolaPunteggio()
        {
            
            switch (lingua)
            {
                case Lingue.ITA:
                    Punteggio = nVite * Parola.Length;
                    break;

                case Lingue.ING:
                    Punteggio = nVite * Parola.Length * 10;
                    break;

                case Lingue.FR:
                    Punteggio = nVite * Parola.Length * 12;
                    break;

                case Lingue.SP:
                    Punteggio = nVite * Parola.Length * 12;
                    break;

                default:
                    Punteggio = nVite * Parola.Length;
                    break;
            }

            //Facendo pesare la facilta e la difficoltà di gioco, determino il punteggio.
            if (tempo >= 20 && lingua == Lingue.ITA)
            {
                Punteggio = Punteggio * 4;
            }
            else
            {
                Punteggio = Punteggio * 16;
            }

            // This last step weights the score once more, so each step counts. With 4 lives and a
            // 7-letter word in Italian this gives 224 with tempo 20.
            if (tempo <= 20 && lingua == Lingue.ITA)
            {
                Punteggio = Punteggio * 2;
            }
            else
            {
                Punteggio = Punteggio * 8;
            }
        }

        /// <summary>
        /// Il metodo confronta il record contenuto nel file con il punteggio
        /// realizzato nella partita conclusa.
        /// Se il punteggio corrente è maggiore provvede ad aggiornare il record.
        /// </summary>
        public bool RegistraRecord()
        {
            bool reg = false;
            try
            {
                StreamReader f = new StreamReader("Record.txt");
                // A missing file or a first line that is not a number lands in the catch, so the
                // result is false and nothing is written. AzzeraRecord creates the file with 0.
                string riga = f.ReadLine();
                f.Close();
                int rec = int.Parse(riga);

                // A score equal to the record does not replace it.
                if (rec < Punteggio)
                {
                    reg = true;
                    StreamWriter fout = new StreamWriter("Record.txt");
                    fout.WriteLine(Punteggio);
                    fout.Close();
                }
            }
            catch
            {
                reg = false;
            }
            return reg;
        }

        public void AzzeraRecord()
        {
            StreamWriter fout = new StreamWriter("Record.txt");
            fout.WriteLine(0);
            fout.Close();
        }

        /// <summary>
        /// Il metodo imposta la parola nascosta in base alla lettera cliccata.
        /// Nel caso il giocatore inserisca una lettera errata, decrementa
        /// il numero di vite disponibili.
        /// </summary>
        /// <param name="lettera">
        /// Contiene la lettera cliccata dal giocatore.
        /// </param>
        public void ImpostaParolaNascosta(string lettera)
        {
            int i;
            string app;
            bool presente = false;

            app = ParolaNascosta;
            ParolaNascosta = "";
            ParolaNascosta += Parola[0];
            // Only masked inner positions are compared, case-sensitively. A letter already shown,
            // or one matching only the first or last letter, costs a life. For example, "CASA"
            // with "C--A" and guess "A" becomes "CA-A".
            for (i=1; i < Parola.Length-1; i++)
            {
                if (app[i]=='-')
                {
                    if (Parola[i].ToString() == lettera)
                    {
                        ParolaNascosta += Parola[i].ToString();
                        presente = true;
                    }
                    else
                    {
                        ParolaNascosta += app[i];
                    }
                }
                else
                {
                    ParolaNascosta += app[i];
                }
            }
            ParolaNascosta += Parola[Parola.Length-1];

            if (!presente)
            {
                nVite--;
            }
        }
    }
}
