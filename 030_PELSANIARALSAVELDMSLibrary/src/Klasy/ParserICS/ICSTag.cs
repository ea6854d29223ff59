using System;
using System.Collections;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ParserICS
{
	/// <summary>
	/// Tag przechowujący dane z ICS. Może być grupą innych Tagów.
	/// </summary>
	public class ICSTag
	{
		/// <summary>
		/// A tag is either a group, where tags is not null and there is no value, or a leaf holding
		/// a value. Leaf tags may also have attributes. This is fixed in the constructor and cannot
		/// change later.
		/// </summary>
		private string name = "";
		private string value = null;

		private bool attrsDeclared = false;

		private ArrayList tags = null;
		private ArrayList attrs = null;

		/// <summary>
		/// <param name="asTagGroup">Jeżeli ustawiony na true to będzie ustawiony jako Tag grupy, nie będzie możliwe ustawianie value dla tego tagu.</param>
		/// <param name="declareAttrs">Zadeklaruj istnienia atrybutów dla tego tagu.</param>
		/// </summary>
		public ICSTag(string name, bool asTagGroup, bool declareAttrs)
		{
			this.name = name;

			// Group tags cannot declare attributes. ICSTag builds attrs only when declareAttrs is
			// set, so leaves without that flag can never get attributes through addAttr.
			if (asTagGroup & declareAttrs) throw new Exception("Nie można deklarować istnienia atrybutów dla tagu grupy.");

			if (asTagGroup) tags = new ArrayList();
			if (declareAttrs) attrs = new ArrayList();
			attrsDeclared = declareAttrs;
		}

		/// <summary>
		/// Sprawdza czy tag jest grupą pozostałych tagów.
		/// </summary>
		/// <returns>True gdy to grupa.</returns>
		public bool isTagGroup()
		{
			if (tags != null) return true;
			return false;
		}

		/// <summary>
		/// Zadeklarowano istnienie atrybutów dla taga. Nie oznacza to, że taki istnieje. Wartość może być null lub "". 
		/// Gdy założone jest ich istnienie to parser będzie oczekiwał na ich istnienie. Wykrywanie atrybutów chodzi po wartości taga.
		/// </summary>
		public bool isAttrsDeclared()
		{
			return attrsDeclared;
		}

		/// <summary>
		/// Pobierz nazwę Tagu.
		/// </summary>
		public string getName()
		{
			return name;
		}

		/// <summary>
		/// Pobierz wartość przypisaną do Tagu. Gdy nie przypisano null.
		/// </summary>
		public string getValue()
		{
			return value;
		}

		/// <summary>
		/// Pobiera wartość Taga lub wartość atrybutu zlokalizowanego w pierwszym wyszukiwanym wystąpieniu pierwszego tagu o podanej nazwie.
		/// </summary>
		/// <param name="pathOrPathWithAttr">ścieżka do tagu z nazwami tagów lub atrybutu w postaci: /pathToTag/name@(nazwa_atrybutu). Atrybut można podać tylko dla ostatniej nazwy tagu z pełnej ścieżki.</param>
		/// <returns></returns>
		public string getValueByPath(string pathOrPathWithAttr)
		{
			try
			{
				string subPath = pathOrPathWithAttr;
				string attrName = "";

				// oddzielenie nazwy atrybutu
				if (pathOrPathWithAttr.Contains("@"))
				{
					// The path is split at the first '@', so an attribute name cannot itself
					// contain '@'.
					subPath = ICSUtils.getStrBefore(pathOrPathWithAttr, "@");
					attrName = ICSUtils.getStrAfter(pathOrPathWithAttr, "@");
				}
                            
				ICSTag tag = null;
				string tagValue = null;

				// jeżeli istnieje ścieżka z kolejnymi tagami to próbuj się tam dostać
				if (subPath != "")
				{
					// sprawdź, kod błąd jak się zaczyna od znaku '/'
					if (subPath[0] != '/')
						throw new Exception("Błąd ścieżki ('" + pathOrPathWithAttr + "'). Wyszukiwanie w gałęziach zagnieżdżonych tagu musi zaczynać się od znaku '/'.");

					// oddziel '/' pierwszy
					string strNoFirstSlash = ICSUtils.getStrAfter(subPath, "/");

					tag = getChild(strNoFirstSlash);
				}
				else tag = this;

				// A missing tag yields null, not an exception, and so does a missing attribute.
				if (tag == null) return null;

				// konkretne wartości pobierane z tagu, jak atrybut do wartość atrybutu, jak nie to sama wartość tagu.
				if (attrName != "") tagValue = tag.getAttrVal(attrName);
				else tagValue = tag.getValue();
                
				return tagValue;
			}
			catch(Exception exc)
			{
				ICSUtils.throwIfICSException(exc);

				throw new ICSException("Błąd w getValueByPath(). " + exc.Message);
			}
		}

		/// <summary>
		/// Ustawia wartość Taga.
		/// </summary>
		/// <param name="val">Może być null.</param>
		public void setValue(string val)
		{
			if (isTagGroup()) throw new Exception("Nie można ustawić wartości. Tag: '" + name + "' jest grupą tagów.");
			value = val;
		}

		/// <summary>
		/// Dodaj podtag do taga. Grupuje tagi w ICSTag.
		/// </summary>
		public void addChild(ICSTag subTag)
		{
			if (!isTagGroup()) throw new Exception("Nie można dodać podtagu. Tag: '" + name + "' nie jest grupą tagów.");
			tags.Add(subTag);
		}

		/// <summary>
		/// Pobiera podtag gdzie index > 0, i < (getChildCount() - 1)
		/// </summary>
		public ICSTag getChild(int index)
		{
			// Out-of-range indexes and leaf tags return null instead of throwing.
			if (!isTagGroup()) return null;

			if (index < 0 || index > tags.Count - 1) return null;

			return (ICSTag) tags[index];
		}

		/// <summary>
		/// Pobiera posortowaną w kolejności umieszczenia we wcześniejszych tagach, tablicę tagów potomnych.
		/// </summary>
		/// <returns>Tablica tagów. Obiekt pusty gdy nie znaleziono tagów. Null gdy tag nie jest grupą tagów.</returns>
		public ICSTag[] getChilds()
		{
			if (!isTagGroup()) return null;

			ICSTag[] result = new ICSTag[tags.Count];

			if (tags.Count > 0) tags.CopyTo(result);

			return result;
		}

		/// <summary>
		/// Pobiera podtagi o zadanej nazwie. Tablica posortowana kolejnością umieszczenia w Tagu.
		/// </summary>
		public ICSTag[] getChilds(string byName)
		{
			try
			{
				if (!isTagGroup()) return null;
                
				if (string.IsNullOrEmpty(byName)) throw new Exception("Nie podano nazwy szukanego tagu.");
                        
				ArrayList foundTags = new ArrayList();
					
				int lp;
				int size = tags.Count;

				for(lp = 0; lp < size; lp++)
				{
					ICSTag child = (ICSTag) tags[lp];

					if (child.name == byName) foundTags.Add(child);
				}

				ICSTag[] resultArr = new ICSTag[foundTags.Count];

				if (foundTags.Count > 0) foundTags.CopyTo(resultArr);

				return resultArr;
			}
			catch(Exception exc)
			{
				throw new Exception("Błąd w getChilds(...). " + exc.Message);
			}
		}

		/// <summary>
		/// GEt Nr of child objects
		/// </summary>
		public int getChildCount()
		{
			if (!isTagGroup()) return 0;

			return tags.Count; 
		}

		/// <summary>
		/// GEt last child or null.
		/// </summary>
		public ICSTag getLastChild()
		{
			int count = getChildCount();

			if (count == 0) return null;

			return getChild(count - 1);
		}

		/// <summary>
		/// Pobierz pierwszy podtag dla podanej ścieżki.
		/// </summary>
		/// <param name="subPathToChild">ścieżka do podtaga (BEGIN:TEST1,Begin:TEST2). Znak / służy do wyznaczania ścieżki w dół do każdego podtaga. UWAGA! BEZ ZNAKU POCZĄTKOWEGO!</param>
		/// <returns>null gdy tag nie jest grupą tagów.</returns>
		public ICSTag getChild(string subPathToChild)
		{
			try
			{
				if (subPathToChild == "") throw new Exception("Nie podano nazwy tagu w ścieżce.");
				// A path made of "/" alone passes this check. It then fails below, because the tag
				// name is empty.
				if ((subPathToChild.Length > 1) && (subPathToChild[0] == '/')) throw new Exception("Ścieżka musi zaczynać się od nazwy tagu. Ścieżka='" + subPathToChild + "'.");

				// nie ma dzieci, więc nie znajdziesz tego co chcesz.
				if (!isTagGroup()) return null;

				string strTag = subPathToChild;
				string strRemainder = "";
					
				bool nextTagDeclaration = subPathToChild.Contains("/");
                    
				// jak jest podtag to rozdziel
				if (nextTagDeclaration)
				{
					strTag = ICSUtils.getStrBetween(subPathToChild, "", "/");
					strRemainder = ICSUtils.getStrBetween(subPathToChild, "/", "");
				}

				// pobierz index pozycji.
				int posIndex = ICSUtils.getPositionIndex(strTag, 0);
				// obetnij pozycję oddzialnie w stringu
				strTag = ICSUtils.getPositionName(strTag);

				if (strTag == "") throw new Exception("Nie podano nazwy tagu w ścieżce.");
				if (posIndex < 0) throw new Exception("Index w ścieżce (" + subPathToChild + ") jest mniejszy od zera.");

				// Szukanie podrzędnego Taga docelowego.
				ICSTag[] foundTags = this.getChilds(strTag);

				// An index beyond the matching children returns null, not an error.
				if (posIndex > foundTags.Length - 1) return null;

				ICSTag destTag = foundTags[posIndex];

				// kontynuowanie wyszukiwania w podtagach.
				if (nextTagDeclaration)
				{
					destTag = destTag.getChild(strRemainder);
				}

				return destTag;
			}
			catch(Exception exc)
			{
				ICSUtils.throwIfICSException(exc);

				throw new ICSException("Błąd w getChild(). " + exc.Message);
			}
		}

		/// <summary>
		/// Zwraca wartość atrybutu o ile istnieje.
		/// </summary>
		/// <param name="attrName">Nazwa atrybutu do pobrania.</param>
		/// <returns>Gdy nie znaleziono atrybutu zwraca null.</returns>
		public string getAttrVal(string attrName)
		{
			if (attrs == null) return null;

			int count = attrs.Count;

			for (int lp = 0; lp < count; lp++)
			{
				ICSAttr attr = (ICSAttr) attrs[lp];

				if (attr.getName() == attrName) return attr.getValue();
			}

			return null;
		}

		/// <summary>
		/// Jeżeli atrybut istnieje to ustaw wartość, jak nie istnieje to utwórz nowy lub wywal exc (zależy od argumentu addAttrIfNotExist).
		/// </summary>
		/// <param name="attrName">Nazwa atrybutu.</param>
		/// <param name="attrVal">Wartość atrybutu.</param>
		/// <param name="addAttrIfNotExist">Zezwalanie na tworzenie atrybutów gdy ich nie ma.</param>
		public void setAttrVal(string attrName, string attrVal, bool addAttrIfNotExist)
		{
			// attrVal must not be null here, whereas addAttr leaves duplicates to be checked by
			// the caller's choice of flag.
			if (!isAttrsDeclared()) throw new Exception("Nie zadeklarowano atrybutów dla setAttrVal w tagu: " + getName());
			if (string.IsNullOrEmpty(attrName)) throw new Exception("Brak nazwy atrybutu w setAttrVal w tagu: " + getName());
			if (attrVal == null) throw new Exception("Brak wartości dla atrybutu '" + attrName + "' w setAttrVal w tagu: " + getName());
                
			ICSAttr attr = this.getAttr(attrName);

			if (attr == null)
			{
				if (addAttrIfNotExist) this.addAttr(attrName, attrVal);
				else throw new Exception("Brak atrybutu '" + attrName + "' w setAttrVal w tagu: " + getName());
			}
			else attr.setValue(attrVal);
		}

		/// <summary>
		/// Dodaje atrybut do listy, nie można dodawać tych samych atrybutów.
		/// </summary>
		public void addAttr(string attrName, string attrValue)
		{
			if (!attrsDeclared) throw new Exception("Nie można dodać atrybutu do Tagu: '" + name + "'. Nie zadeklarowano atrybutów.");

			if (attrName == null) throw new Exception("Nazwa atrybutu nie może być null w tagu: '" + name + "'.");
			if (attrValue == null) throw new Exception("Wartość atrybutu nie może być null w tagu: '" + name + "'.");

			string attrVal = getAttrVal(attrName);
			// A duplicate is detected by a non-null value. Attribute values are never null, so
			// this test is reliable.
			if (attrVal != null) throw new Exception("Atrybut o nazwie: '" + attrName + "' już istnieje a tagu: '" + name + "'.");

			ICSAttr attr = new ICSAttr(attrName, attrValue);

			attrs.Add(attr);
		}

		/// <summary>
		/// Zwraca obiekt atrybutu wg indexu ze zbioru atrybutów, 0 < index < getAttrsCount.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public ICSAttr getAttr(int index)
		{
			if ((attrs == null) || (index < 0) || (index > attrs.Count - 1)) return null;

			ICSAttr attr = (ICSAttr) attrs[index];

			return attr;
		}

		/// <summary>
		/// Zwraca obiekt atrybutu o podanej nazwie.
		/// </summary>
		/// <param name="attrName">Nazwa szukanego atrybutu.</param>
		/// <returns>Obiekt ICS atrybutu. Wartość null gdy nie znaleziono atrybutu.</returns>
		public ICSAttr getAttr(string attrName)
		{
			if (attrs == null) return null;

			int count = attrs.Count;

			for (int lp = 0; lp < count; lp++)
			{
				ICSAttr attr = (ICSAttr) attrs[lp];

				if (attr.getName() == attrName) return attr;
			}

			return null;
		}

		/// <summary>
		/// Napełnia atrybuty.
		/// </summary>
		/// <param name="attrs"></param>
		public void setAttrs(ArrayList attrs)
		{
			if (!attrsDeclared) throw new Exception("Nie można załadować atrybutów do Tagu: '" + name + "'. Nie zadeklarowano atrybutów.");
			// The list is stored as given, without copying and without the duplicate checks that
			// addAttr performs.
			this.attrs = attrs;
		}

		/// <summary>
		/// Zwraca liczbę atrybutów.
		/// </summary>
		/// <returns></returns>
		public int getAttrsCount()
		{
			if (attrs == null) return 0;

			return attrs.Count;
		}

		/// <summary>
		///  W przypadku gdy element docelowy nie zostanie znaleziony to zostanie on utworzony w ścieżce.
		/// </summary>
		/// <param name="subPath">Ścieżka do węzła zawierającego kolejne tagi (nazwa1/nazwa2/podtag).</param>
		/// <param name="destChildAsGroup">Ustawia tag docelowy jako grupę tagów gdy utworzony.</param>
		/// <param name="declareAttrsForDestChild">Zadeklaruj istnienia atrybutów dla docelowego tagu (nie musi istnieć wartość Null. Jeżeli nie nastąpi wykrycie atrybutów to nie ma dzieci).</param>
		/// <returns>Ostateczny Tag obiektu docelowego. Gdy nie znaleziono a nie utworzono to null.</returns>
		public ICSTag setChildByPath(string subPath, bool destChildAsGroup, bool declareAttrsForDestChild)
		{
			try
			{
				if (subPath == "") throw new Exception("Nie podano nazwy tagu w ścieżce.");
				if ((subPath.Length > 1) && (subPath[0] == '/')) throw new Exception("Ścieżka musi zaczynać się od nazwy tagu. Ścieżka='" + subPath + "'.");

				ICSTag destTag = getChild(subPath);
				
				// jak istnieje taki tag to go zwróć ale sprawdź czy chcesz taki sam
				if (destTag != null)
				{
					// An existing tag whose kind differs is rejected. The message, however,
					// reports the flags of this tag, not those of the target.
					if (destTag.isTagGroup() != destChildAsGroup) throw new Exception("Próba zmiany przeznaczenia tagu docelowego. Grupowanie tagów='" + this.isTagGroup().ToString() + "'. Ścieżka='" + subPath + "'.");
					if (destTag.isAttrsDeclared() != declareAttrsForDestChild) throw new Exception("Próba zmiany przeznaczenia tagu docelowego. Deklaracja atrybutów='" + this.isAttrsDeclared().ToString() + "'. Ścieżka='" + subPath + "'.");

					return destTag;
				}

				// w innym przypadku utwórz taguj

				if ((destChildAsGroup) && (declareAttrsForDestChild)) throw new Exception("Nie można deklarować istnienia atrybutów dla tagu grupy.");

				// tworzenie taga nie ma miejsca dla innych tagów nie będących grupą.
				if (!isTagGroup()) throw new Exception("Nie można dodać podgałęzi (" + subPath + "). Tag '" + getName() + "' nie jest grupą.");

				string strTag = subPath;
				string strRemainder = "";

				bool nextTagDeclaration = subPath.Contains("/");
                    
				// jak jest podtag to rozdziel
				if (nextTagDeclaration)
				{
					strTag = ICSUtils.getStrBetween(subPath, "", "/");
					strRemainder = ICSUtils.getStrBetween(subPath, "/", "");
				}

				// pobierz index pozycji.
				int posIndex = ICSUtils.getPositionIndex(strTag, 0);
				// obetnij pozycję oddzialnie w stringu
				strTag = ICSUtils.getPositionName(strTag);

				if ((strTag == "") || ((nextTagDeclaration) && (strRemainder == ""))) throw new Exception("Nie podano nazwy tagu w ścieżce (" + subPath + ").");
				if (posIndex < 0) throw new Exception("Index w ścieżce (" + subPath + ") jest mniejszy od zera.");


				// Szukanie i ew. tworzenie podrzędnego Taga docelowego.
				ICSTag[] foundTags = this.getChilds(strTag);

				int foundTagsSize = foundTags.Length;

				if (posIndex < foundTagsSize) destTag = foundTags[posIndex]; // odnaleziono konkretny docelow tag
				else
				{
					// tworzenie parenta docelowego taga jak nie istnieje

					if (posIndex > foundTagsSize) throw new Exception("Błąd w ścieżce (" + subPath + "). Nie można dodać tagu (" + strTag + "[" + posIndex.ToString() + "]) gdyż nie istnieje tag nadrzędny.");
                        
					bool declareAttrs = false;
					if (!nextTagDeclaration)
						if (declareAttrsForDestChild) declareAttrs = true;

					bool asGroup = nextTagDeclaration;
					if (!nextTagDeclaration)
						if (destChildAsGroup) asGroup = true;

					destTag = new ICSTag(strTag, asGroup, declareAttrs);

					this.addChild(destTag);
				}

				// kontynuowanie w podtagach.
				if (nextTagDeclaration)
				{
					destTag = destTag.setChildByPath(strRemainder, destChildAsGroup, declareAttrsForDestChild);
				}

				return destTag;
			}
			catch(Exception exc)
			{
				ICSUtils.throwIfICSException(exc);

				throw new ICSException("Błąd w setChildByPath(). " + exc.Message);
			}
		}

		/// <summary>
		/// Dodawanie subTaga do obecnego taga. Wymagana grupa tagów. Nie możliwe załadowanie nieistniejącego Taga.
		/// </summary>
		/// <returns>Nowy child tag. Null gdy taga nie utworzono.</returns>
		public ICSTag addChild(string tagName, bool asTagGroup, bool declareAttrs)
		{
			try
			{
				if (!isTagGroup()) throw new Exception("Nie można dodać podgałęzi (" + tagName + "). Tag '" + getName() + "' nie jest grupą.");
				if (tagName == "") throw new Exception("Nie podano nazwy tagu (w '" + getName() + "').");
				if (tagName.Contains("/")) throw new Exception("Nazwa tagu nie może zawierać '/' (w '" + getName() + "').");
				if (tagName.Contains("[") || tagName.Contains("]")) throw new Exception("Nazwa tagu (" + tagName + ") nie może zawierać indeksu (w '" + getName() + "').");

				ICSTag tag = new ICSTag(tagName, asTagGroup, declareAttrs);
				
				this.addChild(tag);

				return tag;
			}
			catch(Exception exc)
			{
				throw new Exception("Błąd w addChild(). " + exc.Message);
			}
		}
	}
}
