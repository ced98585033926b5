/*
 * Fetches the latest post for each friend and a rotating set of keyword-search posts from the
 * Twitter JSON API through Unity's WWW class, then turns the responses into display strings.
 * RequestWeb stores a WWW per slot in wwwreq and marks the slot WAIT; nothing happens to the
 * result until a caller polls GetCommentStatus or GetCommentString, which check for completion and
 * parse the body. Slots 0 to 98 map one-to-one to MiscParam friendData entries and write the
 * parsed text back into that entry's comment. Slot 99 fills a ten-entry ring of search texts,
 * tracked by a bitmask and a count. All of this state is static and shared, and the remaining
 * helpers hand-parse JSON or key = value text, undo escapes and HTML entities, and format with
 * marker characters.
 */
using UnityEngine;
using System.IO;
using System.Net;
using System.Text;
using System;

/// <summary>
/// The only instance member is the empty Start; every working member is static and can be called
/// without an instance.
/// </summary>
public class UITextControl : MonoBehaviour
{
	/// <summary>
	/// Bundles the objects for a stream-based HttpWebRequest read with a fixed 4096-byte buffer,
	/// tagged with the slot number the read belongs to.
	/// </summary>
	public class RequestState
	{
		private const int BufferSize = 4096;
		public StringBuilder requestData;
		public byte[] BufferRead;
		public HttpWebRequest request;
		public HttpWebResponse response;
		public Stream streamResponse;
		public int commentnumber;

		public RequestState(int inumber)
		{
			BufferRead = new byte[BufferSize];
			requestData = new StringBuilder("");
			request = null;
			streamResponse = null;
			commentnumber = inumber;
		}
	}
	
	private class wreq
	{
        public wreq(int inum)
        {
            num = inum;
        }
        public WWW www { get;  set; }
        public int num { get; set; }
        
        public void Req(string uri)
        {
            www = new WWW(uri);
        }
	}

    /// <summary>
    /// Per-slot lifecycle: EMPTY means nothing can be requested, WAIT means a download is in
    /// flight, READY means text was parsed, BLANK means the response held no text, and ERROR means
    /// the WWW reported an error.
    /// </summary>
    public enum RSTATE_
    {
        EMPTY = 0,
        NONE = 1,
        WAIT = 2,
        READY = 3,
        ERROR = 4,
        BLANK = 5,
    }


    /// <summary>
    /// Read cursor into the ten-entry hashcomments ring; converthashstr also starts its search for
    /// a free entry here.
    /// </summary>
    private static int hashcommentcount = 0;
    /// <summary>
    /// Last parsed post for each friend slot; only indices 0 to 98 are written, because slot 99
    /// goes to hashcomments instead.
    /// </summary>
    private static string[] comments = new string[100];
    /// <summary>
    /// Ring of search texts; an entry counts as valid only while its bit is set in hashreadyflag.
    /// </summary>
    private static string[] hashcomments = new string[10];
    /// <summary>
    /// Indexed by slot 0 to 99; entries default to EMPTY (0) until a request or check sets them.
    /// </summary>
    private static UITextControl.RSTATE_[] status = new UITextControl.RSTATE_[100];
    private const int BUFFER_SIZE = 4096;
    private const int HASH_COMMENTS = 10;
    private const string HASH_COMMENTS_STR = "5";
    /// <summary>
    /// Bit n set means hashcomments[n] holds an unread text, and ten bits fit in a ushort;
    /// hashreadycount must equal the number of set bits, so converthashstr and GetCommentString
    /// always update the two together.
    /// </summary>
    private static ushort hashreadyflag = 0;
    private static int hashreadycount = 0;

	/// <summary>
	/// Entries stay null until RequestWeb fills them; statuscheck dereferences an entry only when
	/// the slot is WAIT, and RequestWeb sets WAIT only after creating the entry.
	/// </summary>
	private static wreq[] wwwreq = new wreq[100];
    
    /// <summary>
    /// Marker character: Sprintf treats the character after it as a code that says how to append
    /// the next argument.
    /// </summary>
    private const string termstr = "ÿ";
    
    /// <summary>
    /// Copies format one character at a time; on the marker it reads the following code character,
    /// appends args[p] converted as that code selects, and advances p once. For example, text "A",
    /// then the marker with the integer code, then "B", with args {7} gives "A7B". An unknown code
    /// drops both characters and consumes no argument.
    /// </summary>
    public static string Sprintf(string format, params object[] args){
        int p = 0, j = 0;
        string buf = string.Empty;

        for(j=0; j<format.Length; j++){
            int flt;
            switch(format.Substring(j, 1)){
            case(termstr):
                // Moves j onto the code character, so the outer loop's j++ steps past it and the
                // code is never copied as text.
                j++;
                switch(format.Substring(j, 1)){
                case("Ð")://\%d:        //integer
                    buf += args[p].ToString();
                    p++;
                    break;
                case("Ñ")://\%ld:        //integer
                    buf += args[p].ToString();
                    p++;
                    break;
                case("Ò")://\%s:        //string
                    buf += args[p];
                    p++;
                    break;
                case("Ó")://\%sl:        //string
                    buf += args[p];
                    p++;
                    break;
                case("À")://\%f:        //float
                    buf += (Int32)args[p];
                    p++;
                    break;
                case("Á")://\%f:        //float
                    buf += (Int32)args[p];
                    buf += ".";
                    flt=((Int32)args[p]-(Int32)args[p])*10;
                    buf += flt.ToString();
                    p++;
                    break;
                case("Â")://\%f:        //float
                    buf += (Int32)args[p];
                    buf += ".";
                    flt=((Int32)args[p]-(Int32)args[p])*100;
                    buf += flt.ToString("00");
                    p++;
                    break;
                case("Ã")://\%f:        //float
                    buf += (Int32)args[p];
                    buf += ".";
                    flt=((Int32)args[p]-(Int32)args[p])*1000;
                    buf += flt.ToString("000");
                    p++;
                    break;
                case("Ä")://\%f:        //float
                    buf += (Int32)args[p];
                    buf += ".";
                    flt=((Int32)args[p]-(Int32)args[p])*10000;
                    buf += flt.ToString("0000");
                    p++;
                    break;
                default:
                    break;
                }
                break;
            default:
                buf += format.Substring(j, 1);
                break;
            }
        }
        return buf;
    }

    /// <summary>
    /// Japanese text keeps its line breaks; for every other language each "\n" is removed so the
    /// display can wrap the text itself.
    /// </summary>
    public static string MakeAutoLFMessage(string instring){
        if(Global.LanguageType == Global.eLanguageType.JAPANESE){
            return instring;
        }
        string outstring = instring.Replace("\n", string.Empty);
        return outstring;
    }

	/// <summary>
	/// Query pieces: the search request asks for five results per page, and the user timeline
	/// request is keyed by user id plus screen name and asks for one post.
	/// </summary>
	private const string urlstring = "http://search.twitter.com/search.json?q=";
	private const string accstring = "https://api.twitter.com/1/statuses/user_timeline.json?user_id=";
	private const string accstring2 = "&screen_name=";
	private const string urltailstring = "&rpp=1";
	private const string acctailstr = "&count=1";
    private const string urlhashtailstring = "&rpp=5";

	/// <summary>
	/// The first three keys match quoted JSON keys; twitterIDkeyx and skipword match the unquoted
	/// key = value form that convstringkey reads with isquote false, and skipwordn is the JSON user
	/// key used to jump into the nested user object.
	/// </summary>
	public const string commentkeyword = "\"text\":";
	public const string twitterIDkeyword = "\"id_str\":";
	public const string namekeyword = "\"name\":";
	public const string twitterIDkeyx = "id =";
	public const string skipword = "user =";
	public const string skipwordn = "\"user\":";
	
    public static void RequestTwitter()
    {
        // Slot 99 is left out of this loop because it is reserved for the keyword search below.
        for(int i=0; i<99; i++){
            MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[i];
            // A friend without a unique ID or the Twitter flag, or, in the next check, without a
            // twitterID or name, cannot be requested, so the slot is marked EMPTY and its old WWW
            // is not polled again.
            if(edata.uniqueID == string.Empty || edata.uniqueID == null || edata.isTwitter == false){
				status[i] = RSTATE_.EMPTY;
				continue;
			}
			if(edata.twitterID == string.Empty || edata.twitterID == null || edata.name==string.Empty || edata.name == null){
				status[i] = RSTATE_.EMPTY;
				continue;
			}
            // Both values are escaped because they are concatenated straight into the query
            // string; name is sent as the screen_name.
            string uri = accstring + WWW.EscapeURL(edata.twitterID)+ accstring2 + WWW.EscapeURL(edata.name)+ acctailstr;
            // Any request still in flight for this slot is replaced without being checked.
            RequestWeb(uri, i);
        }
        // Hash request
        {
            // Only the first keyword is searched; when it is empty the search slot is set to EMPTY
            // and no request starts.
            string equalstr = MiscParam.GetMiscParam.TwitterKeywords[0];
            if(equalstr == string.Empty || equalstr == null){
				status[99] = RSTATE_.EMPTY;
            }
            else{
                string equalstring2 = WWW.EscapeURL(equalstr);
                string uri = urlstring + equalstring2 + urlhashtailstring;
                RequestWeb(uri, 99);
            }
        }
    }
    
    
    public static void RequestTwitterOne(int iid)
    {
        // Refreshes one slot without cutting off a pending download: statuscheck first turns a
        // finished WAIT into READY, BLANK or ERROR, and a new request starts only if the slot is
        // no longer WAIT. Unlike RequestTwitter, an entry that cannot be requested leaves its
        // status unchanged instead of setting it to EMPTY.
        if(iid == 99){
            string equalstr = MiscParam.GetMiscParam.TwitterKeywords[0];
            if(equalstr != string.Empty && equalstr != null){
                statuscheck(iid);
                if(status[iid] != RSTATE_.WAIT){
                    string equalstring2 = WWW.EscapeURL(equalstr);
                    string uri = urlstring + equalstring2 + urlhashtailstring;
                    RequestWeb(uri, iid);
                }
            }
        }
        else{
            MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[iid];
            if(edata.uniqueID != string.Empty && edata.uniqueID != null && edata.isTwitter == true){
                statuscheck(iid);
                if(status[iid] != RSTATE_.WAIT){
                    if(edata.twitterID != string.Empty && edata.twitterID != null && edata.name!=string.Empty && edata.name != null){
                        string uri = accstring + WWW.EscapeURL(edata.twitterID)+ accstring2 + WWW.EscapeURL(edata.name)+ acctailstr;
                        RequestWeb(uri, iid);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Acts only when the slot is WAIT and its WWW has finished, so it can be called any number of
    /// times while a download is pending.
    /// </summary>
    private static void statuscheck(int id)
    {
        if(status[id] == RSTATE_.WAIT){
            if(wwwreq[id].www.isDone){
                if(wwwreq[id].www.error != null){
                    status[id] = RSTATE_.ERROR;
                }
                else{
                    // For the search slot, new texts are added to the ring; the status depends on
                    // the total unread count, so texts left over from earlier still make it READY
                    // even when the new response held none.
                    if(id == 99){
                        converthashstr(wwwreq[id].www.text);
                        if(hashreadycount == 0){
                            status[id] = RSTATE_.BLANK;
                        }
                        else{
                            status[id] = RSTATE_.READY;
                        }
                    }
                    else{
                        // A friend's slot takes the first text field in the response; an empty
                        // result becomes BLANK and leaves the stored friendData comment as it was.
                        comments[id] = convstring(wwwreq[id].www.text, commentkeyword);
                        if(comments[id]==string.Empty){
                            status[id] = RSTATE_.BLANK;
                        }
                        else{
                            MiscParam.GetMiscParam.friendData[id].comment = comments[id];
                            status[id] = RSTATE_.READY;
                        }
                    }
                }
            }
        }
    }
    
    public static RSTATE_ GetCommentStatus(int id){
        // Ids outside 0 to 99 report EMPTY without touching any array.
        if(id>=0 && id<100){
			if(id < 99){
                MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[id];
                // A friend whose comment is already stored reports READY without polling, so this
                // call does not move a pending refresh for that slot forward.
                if(edata.uniqueID != string.Empty && edata.uniqueID != null && edata.comment != string.Empty && edata.comment != null){
                    return RSTATE_.READY;
                }
            }
            statuscheck(id);
            return status[id];
        }
        return RSTATE_.EMPTY;
    }
    
    public static string GetCommentString(int id){
        string commentstr = string.Empty;
        if(id>=0 && id<100){
            // Does the same completion check as statuscheck before reading.
            if(status[id] == RSTATE_.WAIT){
                if(wwwreq[id].www.isDone){
                    if(wwwreq[id].www.error != null){
                        status[id] = RSTATE_.ERROR;
                    }
                    else{
                        if(id == 99){
                            converthashstr(wwwreq[id].www.text);
                            if(hashreadycount == 0){
                                status[id] = RSTATE_.BLANK;
                            }
                            else{
                                status[id] = RSTATE_.READY;
                            }
                        }
                        else{
                            comments[id] = convstring(wwwreq[id].www.text, commentkeyword);
                            if(comments[id]==string.Empty){
                                status[id] = RSTATE_.BLANK;
                            }
                            else{
                                MiscParam.GetMiscParam.friendData[id].comment = comments[id];
                                status[id] = RSTATE_.READY;
                            }
                        }
                    }
                }
            }
            // The search slot can be read while a new search is still WAIT, as long as unread
            // texts remain in the ring.
            if(status[id] == RSTATE_.READY || ((id==99) && (hashreadycount > 0))){
                if(id == 99){
                    int expos = 0;
                    // Advances the cursor to the next set bit, giving up after ten steps. Example:
                    // flags for entries 2 and 3, cursor 0: the cursor stops at 2, hashcomments[2]
                    // is returned, bit 2 is cleared, the count drops from 2 to 1, and the cursor
                    // moves to 3.
                    while(((hashreadyflag & (1 << hashcommentcount))==0) && (expos < HASH_COMMENTS)){
                        hashcommentcount++;
                        expos++;
                        if(hashcommentcount >= HASH_COMMENTS){hashcommentcount = 0;}
                    }
                    if((hashreadyflag & (1 << hashcommentcount))!=0){
                        commentstr = hashcomments[hashcommentcount];
                        hashreadyflag &= (ushort)(~(1 << hashcommentcount));
                        hashreadycount--;
                        hashcommentcount++;
                        if(hashcommentcount >= HASH_COMMENTS){hashcommentcount = 0;}
                        // Refill threshold: once five or fewer texts are unread and no search is
                        // pending, a new search starts so the ring fills up again before it runs
                        // dry.
                        if((hashreadycount <= (HASH_COMMENTS/2)) && (status[id] != RSTATE_.WAIT)){
                            string equalstr = MiscParam.GetMiscParam.TwitterKeywords[0];
                            string equalstring2 = WWW.EscapeURL(equalstr);
                            string uri = urlstring + equalstring2 + urlhashtailstring;
                            RequestWeb(uri, id);
                        }
                    }
                    return commentstr;
                }
                else{
                    // Each read of a READY friend slot starts a fresh timeline request, which sets
                    // the slot to WAIT, and returns the comment stored in friendData rather than
                    // the comments array.
                    MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[id];
                    if(edata.uniqueID != string.Empty && edata.uniqueID != null){
                        if((edata.isTwitter == true) && (edata.twitterID!=string.Empty && edata.twitterID != null && edata.name!=string.Empty && edata.name != null)){
                            string uri = accstring + WWW.EscapeURL(edata.twitterID)+ accstring2 + WWW.EscapeURL(edata.name)+ acctailstr;
                            RequestWeb(uri, id);
                        }
                        return edata.comment;
                    }
                    return commentstr;
                }
            }
            else{
                // When the slot is not ready, a friend slot still returns whatever comment
                // friendData holds, which may be null or empty.
                if(id < 99){
                    MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[id];
                    if(edata.uniqueID != string.Empty && edata.uniqueID != null){
                        return edata.comment;
                    }
                }
                return commentstr;
            }
        }
        return commentstr;
    }

	/// <summary>
	/// Friends with the Twitter flag show twittername and other friends show name; slot 99 shows
	/// the search keyword, and anything else gives an empty string.
	/// </summary>
	public static string GetCommentUserName(int id){
		string retstr = string.Empty;
		if(id>=0 && id<99){
            MiscParam.ExchangeData edata = MiscParam.GetMiscParam.friendData[id];
            if(edata.uniqueID != string.Empty && edata.uniqueID != null){
                if(edata.isTwitter == true){
                    if(edata.twittername!=null){
                        retstr = edata.twittername;
                    }
                }
                else{
                    if(edata.name!=null){
                        retstr = edata.name;
                    }
                }
            }
        }
        else if(id == 99){
            if(MiscParam.GetMiscParam.TwitterKeywords[0]!=null && MiscParam.GetMiscParam.TwitterKeywords[0]!=string.Empty){
                retstr = MiscParam.GetMiscParam.TwitterKeywords[0];
            }
        }
		return retstr;
	}
	
    public static void RequestHashFlush(){
        // Marks every ring entry as free and unread; the old strings stay in hashcomments until
        // they are overwritten, and status[99] and the cursor are left unchanged.
        hashreadyflag=0;
        hashreadycount=0;
    }
//////////////////////////////////////////////////////////////////
	
	// Asynchronous Request
	// Get CommentList
	
	private static void RequestWeb(string uri, int num){
        // Replaces the slot's wreq, so any earlier WWW for this slot is no longer polled, starts
        // the download, and marks the slot WAIT for the polling methods.
        wwwreq[num] = new wreq(num);
        wwwreq[num].Req(uri);
        status[num] = RSTATE_.WAIT;
    }

    //
	// convert to Comment
	//
	
	public static string GetUserIDFromEngine(string instring){
        // Reads the id value from the first {...} block after "user =" in key = value text, which
        // may be quoted or bare.
        string outstr = convstringkey(instring, twitterIDkeyx, skipword, false);
		return outstr;
	}
	
	public static string GetUserNameFromEngine(string instring){
		// Tries the quoted key form first, then the bare form, and unescapes the result with
		// encstring.
		string outstr = convstringkey(instring, "\"name\" =", skipword, false);
		if(outstr==string.Empty || outstr == null){
			outstr = convstringkey(instring, "name =", skipword, false);
		}
		outstr = encstring(outstr);
		return outstr;
	}
	
	public static string GetUserCommentFromEngine(string instring){
		// With no skip word, the search covers the first {...} block of the whole input.
		string outstr = convstringkey(instring, "\"text\" =", string.Empty, false);
		if(outstr==string.Empty || outstr == null){
			outstr = convstringkey(instring, "text =", string.Empty, false);
		}
		outstr = encstring(outstr);
		return outstr;
	}

	public static string GetUserNameFromWWW(string instring){
		// JSON form: jumps to the "user": key and reads the quoted name inside the first braces
		// after it.
		string outstr = convstringkey(instring, namekeyword, skipwordn, true);
		return outstr;
	}
	
	public static string GetUserCommentFromWWW(string instring){
		// Returns the first text value anywhere in the JSON, with escapes and entities already
		// decoded by convstring.
		string outstr = convstring(instring, commentkeyword);
		return outstr;
	}

	public static string convstringkey(string instring, string chkword, string skipword, bool isquote){
		string outstr1;
		string outstr;
		// An empty or null input, a missing skip word, or a missing or misplaced "{" or "}" each
		// give an empty string.
		if(instring == string.Empty || instring == null){return string.Empty;}
		if(skipword != string.Empty && skipword != null){
			if(instring.IndexOf(skipword) < instring.Length && instring.IndexOf(skipword) >= 0){
				outstr1 = instring.Substring(instring.IndexOf(skipword));
			}
			else{
				return string.Empty;
			}
		}else{
			outstr1 = instring;
		}
		if(outstr1 != string.Empty && outstr1 != null){
			if(outstr1.IndexOf("{") < 0 || outstr1.IndexOf("}") < outstr1.IndexOf("{")){
				return string.Empty;
			}
			// Keeps everything from the first "{" up to but not including the first "}" after it;
			// a nested object therefore cuts the block at its own closing brace.
			outstr1 = outstr1.Substring(outstr1.IndexOf("{"), outstr1.IndexOf("}") - outstr1.IndexOf("{"));
		}
		if(outstr1 != string.Empty && outstr1 != null){
			if(isquote == true){
				return convstring(outstr1, chkword);
			}
			else{
				outstr = string.Empty;
				// The loop bound leaves room for the key plus at least two characters after it.
				for(int j=0; j < outstr1.Length - (chkword.Length + 2); j++){
					if(outstr1.Substring(j, chkword.Length) == chkword){
						j+=chkword.Length;
						while(outstr1.Substring(j, 1) == " "){
							j++;
							if(j>=outstr1.Length){return string.Empty;}
						}
						// A quoted value is read up to the next quote, and a bare value up to ";"
						// or a space. Example: from "{ id = 123; name = abc; }" with key "id =",
						// the spaces are skipped and "123" is returned.
						if(outstr1.Substring(j, 1)=="\""){        //quotation
							j++;
                            while(outstr1.Substring(j, 1) != "\""){
								outstr+=outstr1.Substring(j, 1);
								j++;
								if(j>=outstr1.Length){return outstr;}
							}
						}
						else{
                            while(outstr1.Substring(j, 1) != ";" && outstr1.Substring(j, 1) != " "){
                                outstr+=outstr1.Substring(j, 1);
                                j++;
                                if(j>=outstr1.Length){return outstr;}
                            }
						}
						return outstr;
					}
				}
				return outstr;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Undoes JSON backslash escapes and the five HTML entities handled below, and copies every
	/// other character as it is. Example: "a\/b &amp;amp; c" becomes "a/b &amp; c". An unknown
	/// escape keeps its backslash, and a partial entity such as "&amp;lt" without ";" is copied
	/// literally.
	/// </summary>
	public static string encstring(string instring){
		int j=0;
		string outstr=string.Empty;
		if(instring == string.Empty || instring == null){return string.Empty;}
		while(j < instring.Length)
		{
			if(instring.Substring(j, 1) == "\\"){
				j++;
				if(j<instring.Length)
				{
					switch(instring.Substring(j, 1))
					{
						case("u"):
						case("U"):
							j++;
							if(j+3<instring.Length){
								int combase = Convert.ToInt32(instring.Substring(j, 4), 16);
								outstr+=((char)combase).ToString();
								j+=4;
							}
							else{
								j--;
								outstr += "\\" + instring.Substring(j, 1);
								j++;
							}
							break;
						// An escaped "\n" is dropped instead of being turned into a line break.
						case("n"):
							j++;
							break;
						case("/"):
							outstr+="/";
							j++;
							break;
						case("\""):
							outstr+="\"";
							j++;
							break;
						default:
							outstr += "\\" + instring.Substring(j, 1);
							j++;
							break;
					}
				}
				else{
					outstr += "\\";
				}
			}
			else if(instring.Substring(j, 1) == "&"){
				j++;
				if(j<instring.Length)
				{
					switch(instring.Substring(j, 1))
					{
						case("a"):
							j++;
							if(j<instring.Length){
								switch(instring.Substring(j, 1))
								{
									case("m"):
										j++;
										if(j+1<instring.Length){
											if(instring.Substring(j, 2)=="p;"){
												outstr+="&";
												j+=2;
											}
											else{
												outstr+="&am" + instring.Substring(j, 1);
												j++;
											}
										}
										else if(j<instring.Length){
											outstr+="&am" + instring.Substring(j, 1);
											j++;
										}
										else{
											outstr += "&am";
										}
										break;
									case("p"):
										j++;
										if(j+2<instring.Length){
											if(instring.Substring(j, 3)=="os;"){
												outstr+="'";
												j+=3;
											}
											else{
												outstr+="&ap" + instring.Substring(j, 1);
												j++;
											}
										}
										else if(j<instring.Length){
											outstr+="&ap" + instring.Substring(j, 1);
											j++;
										}
										else{
											outstr += "&ap";
										}
										break;
									default:
										outstr += "&a" + instring.Substring(j, 1);
										j++;
										break;
								}
							}
							break;
						case("l"):
							j++;
							if(j+1<instring.Length){
								if(instring.Substring(j, 2)=="t;"){
									outstr+="<";
									j+=2;
								}
								else{
									outstr+="&l" + instring.Substring(j, 1);
									j++;
								}
							}
							else if(j<instring.Length){
								outstr+="&l" + instring.Substring(j, 1);
								j++;
							}
							else{
								outstr += "&l";
							}
							break;
						case("g"):
							j++;
							if(j+1<instring.Length){
								if(instring.Substring(j, 2)=="t;"){
									outstr+=">";
									j+=2;
								}
								else{
									outstr+="&g" + instring.Substring(j, 1);
									j++;
								}
							}
							else if(j<instring.Length){
								outstr+="&g" + instring.Substring(j, 1);
								j++;
							}
							else{
								outstr += "&g";
							}
							break;
						case("q"):
							j++;
							if(j+3<instring.Length){
								if(instring.Substring(j, 4)=="uot;"){
									outstr+="\"";
									j+=4;
								}
								else{
									outstr+="&q" + instring.Substring(j, 1);
									j++;
								}
							}
							else if(j<instring.Length){
								outstr+="&q" + instring.Substring(j, 1);
								j++;
							}
							else{
								outstr += "&q";
							}
							break;
						default:
							outstr += "&" + instring.Substring(j, 1);
							j++;
							break;
					}
				}
			}
			else{
				outstr+=instring.Substring(j, 1);
				j++;
			}
		}
		return outstr;
	}
	
	/// <summary>
	/// Finds the first occurrence of chkword, skips to the next quote, then copies characters up to
	/// the closing quote while decoding JSON escapes and entities, which are matched
	/// case-insensitively. Example: "{\"text\":\"a\/b\"}" with commentkeyword gives "a/b". hit ends
	/// the scan after the first match.
	/// </summary>
	public static string convstring(string instring, string chkword){
		//  Convert json format
		//////////////////////////////////////////////////
		string outstr = string.Empty;
		int j=0;                        //for string(from text)
		bool hit=false;                 //get comment
		if(instring == string.Empty || instring == null){return outstr;}

		// The bound leaves room for the key, its quote and at least one value character.
		while(j<instring.Length-(chkword.Length+2) && hit == false){
			if(instring.Substring(j, chkword.Length) == chkword){
				j+=chkword.Length;
				while(instring.Substring(j, 1)!="\""){        //quotation
					if(j>instring.Length-2){return outstr;}
					j++;
				}
				j++;
				while(instring.Substring(j, 1)!="\""){        //quotation
                    if (instring.Substring(j, 2)=="\\u" || instring.Substring(j, 2)=="\\U"){            //unicode
						int combase = Convert.ToInt32(instring.Substring(j+2, 4), 16);
						outstr+=((char)combase).ToString();
						j+=6;
					}
					else if(instring.Substring(j, 2)=="\\n"){            //\n
						j+=2;
					}
					else if(instring.Substring(j, 2)=="\\/"){            //\/ --/
						outstr+="/";
						j+=2;
					}
					else if(instring.Substring(j, 2)=="\\\""){            //\"--"
						outstr+="\"";
						j+=2;
					}
					else if(j+5<=instring.Length && instring.Substring(j, 5).ToLower()=="&amp;"){
						outstr+="&";
						j+=5;
					}
					else if(j+4<=instring.Length && instring.Substring(j, 4).ToLower()=="&lt;"){
						outstr+="<";
						j+=4;
					}
					else if(j+4<=instring.Length && instring.Substring(j, 4).ToLower()=="&gt;"){
						outstr+=">";
						j+=4;
					}
					else if(j+6<=instring.Length && instring.Substring(j, 6).ToLower()=="&quot;"){
						outstr+="\"";
						j+=6;
					}
					else if(j+6<=instring.Length && instring.Substring(j, 6).ToLower()=="&apos;"){
						outstr+="'";
						j+=6;
					}
					else{
						outstr+=instring.Substring(j, 1);
						j++;
					}
					// Stops when the value runs to the end of the input and returns the partial
					// text gathered so far.
					if(j>=instring.Length-1){return outstr;}
				}
				hit = true;
			}
			else{
				j++;
			}
		}
		return outstr;
	}
	
	private static void converthashstr(string instring){
        // Writing starts at the read cursor and wraps around the ring, so new texts go into the
        // free entries that come next in reading order.
        int setpo = hashcommentcount;
		int j=0;                        //for string(from text)
		bool hit=false;                 //get comment
        string outstr = string.Empty;

		if(instring == string.Empty || instring == null){return;}
        // When all ten entries are unread, the whole response is ignored.
        if(hashreadycount >= HASH_COMMENTS){return;}
        {
            int expos = 0;
            // Probes at most ten entries for a clear bit; if all are set, the check after the loop
            // returns without parsing.
            while(((hashreadyflag & (1 << setpo))!=0) && (expos < HASH_COMMENTS)){
                setpo++;
                expos++;
                if(setpo == HASH_COMMENTS){setpo=0;}
            }
        }
        if((hashreadyflag & (1 << setpo))!=0){return;}
		// hit is never set in this method, so the scan keeps collecting every text field until the
		// input runs out or the ring is full.
		while(j<instring.Length-9 && hit == false){
			// Seven is the length of commentkeyword; j += 8 also skips the opening quote, so a
			// value must start directly after the colon, as in "\"text\":\"hi\"", where j lands on
			// h.
			if(instring.Substring(j, 7) == commentkeyword){
				j+=8;
				while(instring.Substring(j, 1)!="\""){        //quotation
					if(instring.Substring(j, 2)=="\\u"){        //unicode
						int combase = Convert.ToInt32(instring.Substring(j+2, 4), 16);
						outstr+=((char)combase).ToString();
						j+=6;
					}
					else if(instring.Substring(j, 2)=="\\n"){            //\n
						j+=2;
					}
					else if(instring.Substring(j, 2)=="\\/"){            //\/ --/
						outstr+="/";
						j+=2;
					}
					else if(instring.Substring(j, 2)=="\\\""){            //\"--"
						outstr+="\"";
						j+=2;
					}
					else if(j+5<=instring.Length && instring.Substring(j, 5).ToLower()=="&amp;"){
						outstr+="&";
						j+=5;
					}
					else if(j+4<=instring.Length && instring.Substring(j, 4).ToLower()=="&lt;"){
						outstr+="<";
						j+=4;
					}
					else if(j+4<=instring.Length && instring.Substring(j, 4).ToLower()=="&gt;"){
						outstr+=">";
						j+=4;
					}
					else if(j+6<=instring.Length && instring.Substring(j, 6).ToLower()=="&quot;"){
						outstr+="\"";
						j+=6;
					}
					else if(j+6<=instring.Length && instring.Substring(j, 6).ToLower()=="&apos;"){
						outstr+="'";
						j+=6;
					}
					else{
						outstr+=instring.Substring(j, 1);
						j++;
					}
				}
                // Stores the text, sets its bit and raises the count together so they stay in
                // step, then stops as soon as the ring is full.
                hashcomments[setpo] = outstr;
                hashreadyflag |= (ushort)(1 << setpo);
                setpo++;
                hashreadycount++;
                if(hashreadycount >= HASH_COMMENTS){return;}
                if(setpo >= HASH_COMMENTS){setpo=0;}
                outstr = string.Empty;
                {
                    int expos = 0;
                    // Moves to the next free entry for the following text, and returns if every
                    // entry is taken.
                    while(((hashreadyflag & (1 << setpo))!=0) && (expos < HASH_COMMENTS)){
                        setpo++;
                        expos++;
                        if(setpo >= HASH_COMMENTS){setpo=0;}
                    }
                }
                if((hashreadyflag & (1 << setpo))!=0){return;}
			}
			else{
				j++;
			}
		}
	}

	// Use this for initialization
	private void Start(){
	}
}
