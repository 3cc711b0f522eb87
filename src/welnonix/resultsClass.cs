using System;

namespace welnonix
{
	/// <summary>
	/// Wyniki badania w postaci wysyłanej do systemu stacji (plik .res) i drukowanej w protokole.
	/// Opóźnienia i ich wymagane minima są w jednostce pokazanej w oknie (PL: % g, inne: m/s²).
	/// </summary>
	public class resultsClass
	{
		/// <summary>Diagnosta</summary>
		public string diagnosta;
		/// <summary>Opóźnienie hamulca roboczego</summary>
		public string maxOpoznienieHamowania;
		/// <summary>Wymagane minimum opóźnienia hamulca roboczego</summary>
		public string maxOpoznienieHamowaniaOcena;
		/// <summary>Największa siła nacisku [N]</summary>
		public string maxSilaNacisku;
		/// <summary>Dopuszczalna siła nacisku [N]</summary>
		public string maxSilaNaciskuOcena;
		/// <summary>Średnie opóźnienie [m/s²]</summary>
		public string srednieOpoznienie;
		/// <summary>Odchylenie kierunku jazdy [m]</summary>
		public string maxOdchylenie;
		/// <summary>Dopuszczalne odchylenie kierunku jazdy (program nie ma tej granicy)</summary>
		public string maxOdchylenieOcena;
		/// <summary>Opóźnienie hamulca awaryjnego</summary>
		public string maxOpoznienieHamowaniaAwaryjny;
		/// <summary>Wymagane minimum opóźnienia hamulca awaryjnego</summary>
		public string maxOpoznienieHamowaniaAwaryjnyOcena;
		/// <summary>Opóźnienie hamulca postojowego</summary>
		public string maxOpoznienieHamowaniaPostojowy;
		/// <summary>Wymagane minimum opóźnienia hamulca postojowego</summary>
		public string maxOpoznienieHamowaniaPostojowyOcena;
		/// <summary>Opis tego, co nie spełnia wymagań</summary>
		public string err;
		/// <summary>0 - wynik pozytywny, inna wartość - negatywny</summary>
		public int errCode;

		public resultsClass()
		{
			clear();
		}

		/// <summary>
		/// Czyści wszystkie pola, errCode = 0.
		/// </summary>
		public void clear()
		{
			diagnosta = maxOpoznienieHamowania = maxOpoznienieHamowaniaOcena = "";
			maxSilaNacisku = maxSilaNaciskuOcena = srednieOpoznienie = "";
			maxOdchylenie = maxOdchylenieOcena = "";
			maxOpoznienieHamowaniaAwaryjny = maxOpoznienieHamowaniaAwaryjnyOcena = "";
			maxOpoznienieHamowaniaPostojowy = maxOpoznienieHamowaniaPostojowyOcena = "";
			err = "";
			errCode = 0;
		}
	}
}
