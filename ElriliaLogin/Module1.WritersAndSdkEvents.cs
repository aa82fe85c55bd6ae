internal partial class Module1 {
	/// <summary>
	/// Rewrites every comma byte in the half-open range [begin, end) to a period, in place, so text
	/// such as "3,14" becomes "3.14". An empty or reversed range (begin &gt;= end) changes nothing,
	/// and no terminator is looked for.
	/// </summary>
	internal static unsafe void FixNumericLocale(sbyte* begin, sbyte* end) {
		if (begin < end) {
			do {
				if (*begin == 44) {
					*begin = 46;
				}
				begin = begin + 1;
			} while (begin < end);
		}
	}
	/// <summary>
	/// Scans a NUL-terminated byte string and returns true at the first byte from 1 to 31. Adding
	/// 255 in a byte wraps to subtracting one, so 1 maps to 0 and 31 to 30, while a space (32) maps
	/// to 31 and fails. Bytes at or above 128 are negative as sbyte and wrap to 127 or more, so
	/// they never count. The terminating NUL ends the loop rather than matching.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContainsControlCharacter(sbyte* str) {
		while (*str != 0) {
			sbyte current = *str;
			str = str + 1;
			// Example: a tab byte (9) becomes 8, which is within 30, so the call returns true.
			if (unchecked((byte)(current + 255)) <= 30) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Checks exactly len bytes from str without relying on a terminator; a len of zero returns
	/// false without reading any byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ContainsControlCharacterOrNul(sbyte* str, uint len) {
		sbyte* end = str + len;
		while (end != str) {
			sbyte current = *str;
			// Uses the same control-character range as ContainsControlCharacter, but the length bounds the scan, so a
			// NUL inside the first len bytes also counts as a hit.
			if (unchecked((byte)(current + 255)) <= 30 || current == 0) {
				return true;
			}
			str = str + 1;
		}
		return false;
	}
	/// <summary>
	/// Returns a pointer to the first of the n bytes starting at s that equals any byte of the
	/// NUL-terminated set accept, or null if none does. The set's terminator is never itself
	/// matched, so an empty set or an n of zero always gives null. Example: searching "a=b" with
	/// the set "=:" returns s + 1.
	/// </summary>
	internal static unsafe sbyte* FindAnyOf(sbyte* s, sbyte* accept, uint n) {
		sbyte* end = s + n;
		for (sbyte* cursor = s; cursor < end; cursor = cursor + 1) {
			int value = *cursor;
			// The inner loop rescans the whole set for each input byte, so the cost is n times the
			// set length.
			for (sbyte* candidate = accept; *candidate != 0; candidate = candidate + 1) {
				if (*candidate == value) {
					return cursor;
				}
			}
		}
		return null;
	}
	/// <summary>
	/// This setter and the two below each store 1 into one byte of the writer, at offsets 28, 29
	/// and 30; none of them ever writes 0.
	/// </summary>
	internal static unsafe void EnableYamlCompatibility(Json.FastWriter* self) {
		((sbyte*)self)[28] = 1;
	}
	internal static unsafe void DropNullPlaceholders(Json.FastWriter* self) {
		((sbyte*)self)[29] = 1;
	}
	internal static unsafe void OmitEndingLineFeed(Json.FastWriter* self) {
		((sbyte*)self)[30] = 1;
	}
	/// <summary>
	/// Routes a finished value either into the string list at offset 4, when the byte at offset 72
	/// is nonzero, or straight onto the document text at offset 16.
	/// </summary>
	internal static unsafe void StyledPushValue(Json.StyledWriter* self, std.cn* value) {
		if (((byte*)self)[72] != 0) {
			EmplaceString((std.ir*)((byte*)self + 4), value);
		} else {
			// Strings here keep their length at uint index 4 and their capacity at index 5. A
			// capacity of 16 or more means the first word holds a pointer to the characters;
			// otherwise the characters sit inline at the start of the object. The same test recurs
			// in every string reader below.
			sbyte* text = (sbyte*)value;
			if (((uint*)value)[5] >= 16) {
				text = *((sbyte**)value);
			}
			// Appends exactly length bytes, so the value need not be NUL-terminated.
			azp((std.cn*)((byte*)self + 16), text, ((uint*)value)[4]);
		}
	}
	/// <summary>
	/// Starts a new indented line in the document at offset 16 unless the document already ends in
	/// a space. An empty document gets the indent with no newline, and one ending in "\n" gets just
	/// the indent. One ending in "[" gets "\n" and then the indent. One ending in " " gets nothing,
	/// so the next value stays on that line.
	/// </summary>
	internal static unsafe void StyledWriteIndent(Json.StyledWriter* self) {
		std.cn* document = (std.cn*)((byte*)self + 16);
		// uint index 8 is offset 32, which is the length field of the document string at offset
		// 16.
		uint length = ((uint*)self)[8];
		if (length != 0) {
			sbyte* text = (sbyte*)document;
			if (((uint*)document)[5] >= 16) {
				text = *((sbyte**)document);
			}
			sbyte last = text[length - 1];
			if (last == 32) {
				return;
			}
			if (last != 10) {
				aqp(document, 10);
			}
		}
		// The whole current indent string at offset 40 is appended after any line break added
		// above.
		std.cn* indent = (std.cn*)((byte*)self + 40);
		sbyte* indentText = (sbyte*)indent;
		if (((uint*)indent)[5] >= 16) {
			indentText = *((sbyte**)indent);
		}
		azp(document, indentText, ((uint*)indent)[4]);
	}
	/// <summary>
	/// Order matters: the indent, with any newline, is written before the value, so the value
	/// starts on a freshly indented line unless the document ended in a space.
	/// </summary>
	internal static unsafe void StyledWriteWithIndent(Json.StyledWriter* self, std.cn* value) {
		StyledWriteIndent(self);
		sbyte* text = (sbyte*)value;
		if (((uint*)value)[5] >= 16) {
			text = *((sbyte**)value);
		}
		azp((std.cn*)((byte*)self + 16), text, ((uint*)value)[4]);
	}
	/// <summary>
	/// Shrinks the indent string at offset 40 to its current length (int index 14, offset 56) minus
	/// the count stored at int index 17 (offset 68). Example: an indent of 6 characters with 3 at
	/// offset 68 becomes 3 characters. The subtraction is unchecked and cast to uint, so it expects
	/// the indent to be at least that long.
	/// </summary>
	internal static unsafe void StyledUnindent(Json.StyledWriter* self) {
		ResizeString((std.cn*)((byte*)self + 40), unchecked((uint)(((int*)self)[14] - ((int*)self)[17])), 0);
	}
	/// <summary>
	/// Returns true if the value has a comment in any of three placements, checked in the order
	/// before, after on the same line, then after; the first match stops the checks. self is not
	/// read. StreamHasCommentForValue and HasCommentForValue repeat this exact test.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StyledHasCommentForValue(Json.StyledWriter* self, Json.Value* value) {
		return bte(value, Json.CommentPlacement.commentBefore)
			|| bte(value, Json.CommentPlacement.commentAfterOnSameLine)
			|| bte(value, Json.CommentPlacement.commentAfter);
	}
	/// <summary>
	/// Bit 0 of the flag byte at offset 68 chooses the destination. When set, the value is appended
	/// to the string list at the start of the writer. When clear, it is written at once to the
	/// output stream whose pointer is stored at offset 12.
	/// </summary>
	internal static unsafe void StreamPushValue(Json.StyledStreamWriter* self, std.cn* value) {
		if ((((byte*)self)[68] & 1) != 0) {
			EmplaceString((std.ir*)self, value);
		} else {
			WriteString(*((std.dd**)((byte*)self + 12)), value);
		}
	}
	/// <summary>
	/// Writes a newline to the stream, then writes the indent string at offset 16 to the stream
	/// that the newline write returned, so the two always appear in that order.
	/// </summary>
	internal static unsafe void StreamWriteIndent(Json.StyledStreamWriter* self) {
		WriteString(bxo(*((std.dd**)((byte*)self + 12)), (sbyte)10), (std.cn*)((byte*)self + 16));
	}
	/// <summary>
	/// Bit 1 of the flag byte at offset 68 suppresses the newline and indent for exactly one write.
	/// The value is written either way, and then the bit is cleared with the mask 253. Example:
	/// flags 3 writes the bare value and leaves flags 1, so the next call indents again.
	/// </summary>
	internal static unsafe void StreamWriteWithIndent(Json.StyledStreamWriter* self, std.cn* value) {
		if ((((byte*)self)[68] & 2) == 0) {
			WriteString(bxo(*((std.dd**)((byte*)self + 12)), (sbyte)10), (std.cn*)((byte*)self + 16));
		}
		WriteString(*((std.dd**)((byte*)self + 12)), value);
		((sbyte*)self)[68] = unchecked((sbyte)(((byte*)self)[68] & 253));
	}
	/// <summary>
	/// Grows the indent string at offset 16 by appending the indent unit stored at offset 44.
	/// </summary>
	internal static unsafe void StreamIndent(Json.StyledStreamWriter* self) {
		std.cn* indent = (std.cn*)((byte*)self + 44);
		sbyte* text = (sbyte*)indent;
		if (((uint*)indent)[5] >= 16) {
			text = *((sbyte**)indent);
		}
		azp((std.cn*)((byte*)self + 16), text, ((uint*)indent)[4]);
	}
	/// <summary>
	/// Undoes one StreamIndent: the new length is the indent length (int index 8, offset 32) minus
	/// the unit's length (int index 15, offset 60). Example: a unit of three spaces and an indent
	/// of 6 characters leaves 3. The unchecked subtraction expects the indent to hold at least one
	/// unit.
	/// </summary>
	internal static unsafe void StreamUnindent(Json.StyledStreamWriter* self) {
		ResizeString((std.cn*)((byte*)self + 16), unchecked((uint)(((int*)self)[8] - ((int*)self)[15])), 0);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StreamHasCommentForValue(Json.StyledStreamWriter* self, Json.Value* value) {
		return bte(value, Json.CommentPlacement.commentBefore)
			|| bte(value, Json.CommentPlacement.commentAfterOnSameLine)
			|| bte(value, Json.CommentPlacement.commentAfter);
	}
	/// <summary>
	/// Same routing as StreamPushValue with this writer's layout: bit 0 of byte 148 picks the
	/// string list at offset 8; otherwise the value goes to the stream whose pointer is at offset
	/// 4.
	/// </summary>
	internal static unsafe void BuiltPushValue(Json.BuiltStyledStreamWriter* self, std.cn* value) {
		if ((((byte*)self)[148] & 1) != 0) {
			EmplaceString((std.ir*)((byte*)self + 8), value);
		} else {
			WriteString(*((std.dd**)((byte*)self + 4)), value);
		}
	}
	/// <summary>
	/// Int index 16 (offset 64) is the length of the indent unit at offset 48. When that unit is
	/// empty, this call writes neither a newline nor an indent.
	/// </summary>
	internal static unsafe void BuiltWriteIndent(Json.BuiltStyledStreamWriter* self) {
		if (((int*)self)[16] != 0) {
			WriteString(bxo(*((std.dd**)((byte*)self + 4)), (sbyte)10), (std.cn*)((byte*)self + 20));
		}
	}
	/// <summary>
	/// Bit 1 of byte 148 skips the indent for one write and is then cleared, as in
	/// StreamWriteWithIndent. Even when the bit is clear, BuiltWriteIndent still writes nothing if
	/// the unit is empty.
	/// </summary>
	internal static unsafe void BuiltWriteWithIndent(Json.BuiltStyledStreamWriter* self, std.cn* value) {
		if ((((byte*)self)[148] & 2) == 0) {
			BuiltWriteIndent(self);
		}
		WriteString(*((std.dd**)((byte*)self + 4)), value);
		((sbyte*)self)[148] = unchecked((sbyte)(((byte*)self)[148] & 253));
	}
	/// <summary>
	/// Appends the indent unit at offset 48 to the current indent at offset 20; BuiltUnindent
	/// removes the same number of characters.
	/// </summary>
	internal static unsafe void BuiltIndent(Json.BuiltStyledStreamWriter* self) {
		std.cn* indent = (std.cn*)((byte*)self + 48);
		sbyte* text = (sbyte*)indent;
		if (((uint*)indent)[5] >= 16) {
			text = *((sbyte**)indent);
		}
		azp((std.cn*)((byte*)self + 20), text, ((uint*)indent)[4]);
	}
	/// <summary>
	/// The new length is the current indent length (int index 9, offset 36) minus the unit length
	/// (int index 16, offset 64), so one call reverses one BuiltIndent. Example: indent 4
	/// characters, unit 2, result 2.
	/// </summary>
	internal static unsafe void BuiltUnindent(Json.BuiltStyledStreamWriter* self) {
		ResizeString((std.cn*)((byte*)self + 20), unchecked((uint)(((int*)self)[9] - ((int*)self)[16])), 0);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool HasCommentForValue(Json.Value* value) {
		return bte(value, Json.CommentPlacement.commentBefore)
			|| bte(value, Json.CommentPlacement.commentAfterOnSameLine)
			|| bte(value, Json.CommentPlacement.commentAfter);
	}
	/// <summary>
	/// Returns the writer pointer stored in the holder's first word; the holder keeps it.
	/// </summary>
	internal static unsafe Json.StreamWriter* GetStreamWriter(std.ol* self) {
		return *((Json.StreamWriter**)self);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringIteratorNotEqual(std.oe* self, std.oe* _Right) {
		return *((sbyte**)self) != *((sbyte**)_Right);
	}
	/// <summary>
	/// Iterators here are a single pointer, and increment, advance and compare work on that pointer
	/// alone. The container arguments taken by the Init*Iterator functions are never read.
	/// </summary>
	internal static unsafe std.oe* IncrementStringIterator(std.oe* self) {
		*((sbyte**)self) = *((sbyte**)self) + 1;
		return self;
	}
	internal static unsafe sbyte* DerefStringIterator(std.oe* self) {
		return *((sbyte**)self);
	}
	/// <summary>
	/// Steps by 24 bytes, the size of one element in the vector this iterator walks.
	/// </summary>
	internal static unsafe std.om* IncrementStringVectorIterator(std.om* self) {
		*((byte**)self) = *((byte**)self) + 24;
		return self;
	}
	internal static unsafe std.cn* DerefStringVectorIterator(std.om* self) {
		return *((std.cn**)self);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringVectorConstIteratorNotEqual(std.oo* self, std.oo* _Right) {
		return *((std.cn**)self) != *((std.cn**)_Right);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringVectorConstIteratorEquals(std.oo* self, std.oo* _Right) {
		return *((std.cn**)self) == *((std.cn**)_Right);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringVectorEmpty(std.ir* self) {
		return *((uint*)self) == *((uint*)self + 1);
	}
	internal static unsafe std.om* StringVectorEnd(std.ir* self, std.om* result) {
		*((std.cn**)result) = *((std.cn**)self + 1);
		return result;
	}
	internal static unsafe std.om* StringVectorBegin(std.ir* self, std.om* result) {
		*((std.cn**)result) = *((std.cn**)self);
		return result;
	}
	/// <summary>
	/// Appends a copy of _Val. When the last pointer (word 1) differs from the capacity end (word
	/// 2) there is room, and cjn is used. When they are equal the storage is full, and clf receives
	/// the insertion point. EmplaceString below follows the identical path.
	/// </summary>
	internal static unsafe void PushString(std.ir* self, std.cn* _Val) {
		uint last = ((uint*)self)[1];
		if ((int)last != ((int*)self)[2]) {
			cjn(self, _Val);
		} else {
			clf(self, last, _Val);
		}
	}
	internal static unsafe void EmplaceString(std.ir* self, std.cn* value) {
		uint last = ((uint*)self)[1];
		if ((int)last != ((int*)self)[2]) {
			cjn(self, value);
		} else {
			clf(self, last, value);
		}
	}
	/// <summary>
	/// Produces an iterator one past the last character, using the stored length rather than a
	/// terminator.
	/// </summary>
	internal static unsafe std.oe* StringEnd(std.cn* self, std.oe* result) {
		sbyte* text = (sbyte*)self;
		if (((uint*)self)[5] >= 16) {
			text = *((sbyte**)self);
		}
		*((sbyte**)result) = text + ((uint*)self)[4];
		return result;
	}
	internal static unsafe std.oe* StringBegin(std.cn* self, std.oe* result) {
		sbyte* text = (sbyte*)self;
		if (((uint*)self)[5] >= 16) {
			text = *((sbyte**)self);
		}
		*((sbyte**)result) = text;
		return result;
	}
	internal static unsafe std.om* InitStringVectorIterator(std.om* self, std.cn* pointer, std._Container_base0* container) {
		*((std.cn**)self) = pointer;
		return self;
	}
	internal static unsafe void DestroyWideStringPair(std.dx* self) {
	}
	internal static unsafe void DestroyWideStringVal(std.eb* self) {
	}
	internal static unsafe std.pf* cju(std.pe* self) {
		return (std.pf*)self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringIteratorEquals(std.oe* self, std.oe* _Right) {
		return *((sbyte**)self) == *((sbyte**)_Right);
	}
	internal static unsafe std.oe* AdvanceStringIterator(std.oe* self, int _Off) {
		*((sbyte**)self) = *((sbyte**)self) + _Off;
		return self;
	}
	internal static unsafe std.oe* InitStringIterator(std.oe* self, sbyte* _Parg, std._Container_base0* _Pstring) {
		*((sbyte**)self) = _Parg;
		return self;
	}
	internal static unsafe void CheckStringVectorIteratorsCompatible(std.oo* self, std.oo* _Right) {
	}
	internal static unsafe std.oo* IncrementStringVectorConstIterator(std.oo* self) {
		*((byte**)self) = *((byte**)self) + 24;
		return self;
	}
	internal static unsafe std.cn* DerefStringVectorConstIterator(std.oo* self) {
		return *((std.cn**)self);
	}
	internal static unsafe std.oo* InitStringVectorConstIterator(std.oo* self, std.cn* _Parg, std._Container_base0* _Pvector) {
		*((std.cn**)self) = _Parg;
		return self;
	}
	internal static unsafe std.ef* WideStringAllocatorOf(std.co* self) {
		return (std.ef*)self;
	}
	internal static unsafe void DestroyWideStringBuffer(std.eb._Bxty* self) {
	}
	/// <summary>
	/// Wide strings switch to a separate buffer at capacity 8 rather than 16, because each
	/// character takes two bytes; IsLargeWideString uses the same test.
	/// </summary>
	internal static unsafe char* WideStringData(std.eb* self) {
		char* text = (char*)self;
		if (((uint*)self)[5] >= 8) {
			text = *((char**)self);
		}
		return text;
	}
	internal static unsafe void CheckStringIteratorsCompatible(std.oe* self, std.oe* _Right) {
	}
	internal static unsafe std.ef* WidePairAllocatorOf(std.dx* self) {
		return (std.ef*)self;
	}
	internal static unsafe std.ef* ConstWideStringAllocatorOf(std.co* self) {
		return (std.ef*)self;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsLargeWideString(std.eb* self) {
		return ((uint*)self)[5] >= 8;
	}
	internal static unsafe std.ef* CopyWideCharAllocator(std.ef* self, std.ef* _Al) {
		return self;
	}
	internal static unsafe void AssignWideChar(char* _Left, char* _Right) {
		*((short*)_Left) = *((short*)_Right);
	}
	internal static unsafe std.ef* ConstWidePairAllocatorOf(std.dx* self) {
		return (std.ef*)self;
	}
	/// <summary>
	/// One less than the count WideCharAllocatorMaxSize returns.
	/// </summary>
	internal static unsafe uint WideStringMaxSize(std.co* self) {
		return ((uint)2147483646);
	}
	internal static unsafe char* AllocateWideChars(std.ef* self, uint _Count) {
		// Counts above 2147483647 would overflow the doubled byte count below, so they go to aor
		// before any multiplication.
		if (_Count > unchecked((uint)2147483647)) {
			aor();
		}
		uint byteCount = unchecked(_Count * 2);
		void* memory;
		// Requests of 4096 bytes or more, such as 2048 characters, take the AllocateAligned path. 2047
		// characters (4094 bytes) use plain new. A count of zero yields null and allocates
		// nothing.
		if (byteCount >= ((uint)4096)) {
			memory = AllocateAligned(byteCount);
		} else if (byteCount != 0) {
			memory = @new(byteCount);
		} else {
			memory = null;
		}
		return (char*)memory;
	}
	internal static unsafe uint WideCharAllocatorMaxSize(std.ef* allocator) {
		return ((uint)2147483647);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsFinite(double _X) {
		return fpclassify(_X) <= 0;
	}
	internal static unsafe std.pk* ckx(std.pk* self, sbyte _Ch) {
		*((sbyte*)self) = _Ch;
		return self;
	}
	/// <summary>
	/// Writes exactly the stored number of bytes through clr, so embedded NUL bytes are written
	/// too. It returns clr's result, which lets calls chain, as the Stream and Built writers do
	/// after bxo.
	/// </summary>
	internal static unsafe std.dd* WriteString(std.dd* _Ostr, std.cn* _Str) {
		uint length = ((uint*)_Str)[4];
		sbyte* text = (sbyte*)_Str;
		if (((uint*)_Str)[5] >= 16) {
			text = *((sbyte**)_Str);
		}
		return clr(_Ostr, text, length);
	}
	internal static unsafe std.ol* InitStreamWriterPtr(std.ol* self, Json.StreamWriter* _Ptr) {
		*((Json.StreamWriter**)self) = _Ptr;
		return self;
	}
	internal static unsafe std.lh* clc(std.lh* _Val) {
		return _Val;
	}
	internal static unsafe std.cn* ForwardStringRef(std.cn* _Arg) {
		return _Arg;
	}
	internal static unsafe sbyte* CharsToAddress(sbyte* _Ptr) {
		return _Ptr;
	}
	internal static unsafe void DestroyWideCharPointer(char** _Obj) {
	}
	internal static unsafe char* UnfancyWideChars(char* _Ptr) {
		return _Ptr;
	}
	internal static unsafe void ConstructWideCharPointer(char** _Obj, char** source) {
		*((char**)_Obj) = *((char**)source);
	}
	/// <summary>
	/// Same overflow guard as AllocateWideChars; counts up to 2147483647 are doubled by a shift to
	/// give a byte size.
	/// </summary>
	internal static uint SizeOfWideChars(uint _Count) {
		if (_Count > unchecked((uint)2147483647)) {
			aor();
		}
		return unchecked(_Count << 1);
	}
	internal static unsafe std.pk* cln(std.pk* self, sbyte _Ch) {
		*((sbyte*)self) = _Ch;
		return self;
	}
	internal static unsafe std.eb._Bxty* InitWideStringBuffer(std.eb._Bxty* self) {
		return self;
	}
	internal static unsafe std.pe* InitStreamWriterPair(std.pe* self, std._Zero_then_variadic_args_t tag, Json.StreamWriter** source) {
		*((Json.StreamWriter**)self) = *((Json.StreamWriter**)source);
		return self;
	}
	internal static unsafe std.ef* MoveWideCharAllocator(std.ef* _Arg) {
		return _Arg;
	}
	internal static unsafe char** AddressOfWideCharPointer(char** _Val) {
		return _Val;
	}
	internal static unsafe char** MoveWideCharPointer(char** _Arg) {
		return _Arg;
	}
	internal static unsafe Json.StreamWriter** ForwardStreamWriterPointer(Json.StreamWriter** _Arg) {
		return _Arg;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ValueIteratorNotEqual(Json.ValueIteratorBase* self, Json.ValueIteratorBase* other) {
		return !bpn(self, other);
	}
	internal static unsafe Json.ValueIterator* ValueIteratorPreIncrement(Json.ValueIterator* self) {
		bpk((Json.ValueIteratorBase*)self);
		return self;
	}
	internal static unsafe Json.Value* ValueIteratorDeref(Json.ValueIterator* self) {
		return bpj((Json.ValueIteratorBase*)self);
	}
	internal static unsafe int AuthErrorCode(udbauth.AuthError* self) {
		return *((int*)self);
	}
	internal static unsafe int cmj(udbauth.AuthBaseEvent* self) {
		return *((int*)self);
	}
	internal static unsafe sbyte* cnz(ZenterixRegInfo* self) {
		return (sbyte*)((byte*)self + 12);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool MarshalStringToAnsi(std.cn* outString, string inString) {
		if (inString != null && inString.Length != 0) {
			sbyte* ansi = (sbyte*)(void*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(inString);
			sbyte* end = ansi;
			while (*end != 0) {
				end = end + 1;
			}
			int length = (int)(end - ansi);
			AssignCString(outString, ansi, unchecked((uint)length));
			System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr((void*)ansi));
			return true;
		}
		return false;
	}
	internal static unsafe udbauth.AuthCheckRegEvent* AuthCheckRegEventPtrGet(std.qc* self) {
		return *((udbauth.AuthCheckRegEvent**)self);
	}
	/// <summary>
	/// Destroys the owned event only when the pointer is non-null: cqy runs the cleanup, then
	/// delete frees the 136-byte block. The other Destroy*EventPtr functions below follow this
	/// pattern with their own cleanup routine and size.
	/// </summary>
	internal static unsafe void DestroyAuthCheckRegEventPtr(std.qc* self) {
		udbauth.AuthCheckRegEvent* instance = *((udbauth.AuthCheckRegEvent**)self);
		if (instance != null) {
			cqy(instance);
			delete((void*)instance, ((uint)136));
		}
	}
	internal static unsafe std.qc* InitAuthCheckRegEventPtr(std.qc* self, udbauth.AuthCheckRegEvent* _Ptr) {
		*((udbauth.AuthCheckRegEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.RegisterEvent* RegisterEventPtrGet(std.qd* self) {
		return *((udbauth.RegisterEvent**)self);
	}
	internal static unsafe void DestroyRegisterEventPtr(std.qd* self) {
		udbauth.RegisterEvent* instance = *((udbauth.RegisterEvent**)self);
		if (instance != null) {
			cqz(instance);
			delete((void*)instance, ((uint)208));
		}
	}
	internal static unsafe std.qd* InitRegisterEventPtr(std.qd* self, udbauth.RegisterEvent* _Ptr) {
		*((udbauth.RegisterEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.NextVerify* DerefNextVerifyIterator(std.qe* self) {
		return *((udbauth.NextVerify**)self);
	}
	internal static unsafe udbauth.NextVerify* UnfancyNextVerify(udbauth.NextVerify* _Ptr) {
		return _Ptr;
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool NextVerifyConstIteratorEquals(std.qf* self, std.qf* _Right) {
		return *((udbauth.NextVerify**)self) == *((udbauth.NextVerify**)_Right);
	}
	internal static unsafe udbauth.SendSmsEvent* SendSmsEventPtrGet(std.qg* self) {
		return *((udbauth.SendSmsEvent**)self);
	}
	internal static unsafe void DestroySendSmsEventPtr(std.qg* self) {
		udbauth.SendSmsEvent* instance = *((udbauth.SendSmsEvent**)self);
		if (instance != null) {
			cra(instance);
			delete((void*)instance, ((uint)152));
		}
	}
	internal static unsafe std.qg* InitSendSmsEventPtr(std.qg* self, udbauth.SendSmsEvent* _Ptr) {
		*((udbauth.SendSmsEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.AnonymousEvent* AnonymousEventPtrGet(std.qh* self) {
		return *((udbauth.AnonymousEvent**)self);
	}
	internal static unsafe udbauth.AnonymousEvent* AnonymousEventPtrArrow(std.qh* self) {
		return *((udbauth.AnonymousEvent**)self);
	}
	internal static unsafe void DestroyAnonymousEventPtr(std.qh* self) {
		udbauth.AnonymousEvent* instance = *((udbauth.AnonymousEvent**)self);
		if (instance != null) {
			crb(instance);
			delete((void*)instance, ((uint)208));
		}
	}
	internal static unsafe std.qh* InitAnonymousEventPtr(std.qh* self, udbauth.AnonymousEvent* _Ptr) {
		*((udbauth.AnonymousEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.KickOffEvent* KickOffEventPtrGet(std.qi* self) {
		return *((udbauth.KickOffEvent**)self);
	}
	internal static unsafe void DestroyKickOffEventPtr(std.qi* self) {
		udbauth.KickOffEvent* instance = *((udbauth.KickOffEvent**)self);
		if (instance != null) {
			crc(instance);
			delete((void*)instance, ((uint)184));
		}
	}
	internal static unsafe std.qi* InitKickOffEventPtr(std.qi* self, udbauth.KickOffEvent* _Ptr) {
		*((udbauth.KickOffEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.RefreshPicEvent* RefreshPicEventPtrGet(std.qj* self) {
		return *((udbauth.RefreshPicEvent**)self);
	}
	internal static unsafe void DestroyRefreshPicEventPtr(std.qj* self) {
		udbauth.RefreshPicEvent* instance = *((udbauth.RefreshPicEvent**)self);
		if (instance != null) {
			crd(instance);
			delete((void*)instance, ((uint)160));
		}
	}
	internal static unsafe std.qj* InitRefreshPicEventPtr(std.qj* self, udbauth.RefreshPicEvent* _Ptr) {
		*((udbauth.RefreshPicEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.TimeoutEvent* TimeoutEventPtrGet(std.qk* self) {
		return *((udbauth.TimeoutEvent**)self);
	}
	internal static unsafe udbauth.TimeoutEvent* TimeoutEventPtrArrow(std.qk* self) {
		return *((udbauth.TimeoutEvent**)self);
	}
	internal static unsafe void DestroyTimeoutEventPtr(std.qk* self) {
		udbauth.TimeoutEvent* instance = *((udbauth.TimeoutEvent**)self);
		if (instance != null) {
			cre(instance);
			delete((void*)instance, ((uint)160));
		}
	}
	internal static unsafe std.qk* InitTimeoutEventPtr(std.qk* self, udbauth.TimeoutEvent* _Ptr) {
		*((udbauth.TimeoutEvent**)self) = _Ptr;
		return self;
	}
	internal static unsafe udbauth.LoginEvent* LoginEventPtrGet(std.ql* self) {
		return *((udbauth.LoginEvent**)self);
	}
	internal static unsafe udbauth.LoginEvent* LoginEventPtrArrow(std.ql* self) {
		return *((udbauth.LoginEvent**)self);
	}
	internal static unsafe void DestroyLoginEventPtr(std.ql* self) {
		udbauth.LoginEvent* instance = *((udbauth.LoginEvent**)self);
		if (instance != null) {
			crf(instance);
			delete((void*)instance, ((uint)536));
		}
	}
	internal static unsafe std.ql* InitLoginEventPtr(std.ql* self, udbauth.LoginEvent* _Ptr) {
		*((udbauth.LoginEvent**)self) = _Ptr;
		return self;
	}
	/// <summary>
	/// Runs cnt on each 148-byte element from first to last, then sets last back to first. The
	/// storage and capacity end stay, so later appends reuse the buffer.
	/// </summary>
	internal static unsafe void ClearUserInfoVector(std.qp* self) {
		udbauth.YYUserInfo* last = *((udbauth.YYUserInfo**)self + 1);
		udbauth.YYUserInfo* current = *((udbauth.YYUserInfo**)self);
		while (current != last) {
			cnt(current);
			current = (udbauth.YYUserInfo*)((byte*)current + 148);
		}
		*((udbauth.YYUserInfo**)self + 1) = *((udbauth.YYUserInfo**)self);
	}
	internal static unsafe void PushUserInfo(std.qp* self, udbauth.YYUserInfo* _Val) {
		EmplaceUserInfo(self, _Val);
	}
	/// <summary>
	/// When the capacity end (word 2) is not reached, cnq constructs the copy at the last pointer
	/// and last moves forward 148 bytes. A full vector instead goes to cse, which receives the
	/// current last position.
	/// </summary>
	internal static unsafe void EmplaceUserInfo(std.qp* self, udbauth.YYUserInfo* value) {
		udbauth.YYUserInfo** lastSlot = (udbauth.YYUserInfo**)((byte*)self + 4);
		uint last = *((uint*)lastSlot);
		if ((int)last != ((int*)self)[2]) {
			cnq(*lastSlot, value);
			*lastSlot = (udbauth.YYUserInfo*)((byte*)(*lastSlot) + 148);
		} else {
			cse(self, last, value);
		}
	}
	/// <summary>
	/// Skips the capacity check, so callers must ensure room for one more 148-byte element before
	/// calling.
	/// </summary>
	internal static unsafe void EmplaceUserInfoUnchecked(std.qp* self, udbauth.YYUserInfo* value) {
		udbauth.YYUserInfo** lastSlot = (udbauth.YYUserInfo**)self + 1;
		cnq(*lastSlot, value);
		*lastSlot = (udbauth.YYUserInfo*)((byte*)(*lastSlot) + 148);
	}
	internal static unsafe void DestroyUserInfoVector(std.qp* self) {
		crq(self);
	}
	/// <summary>
	/// All three words zero means an empty vector with no storage. The first append then takes the
	/// growth path, because last equals the capacity end (both 0).
	/// </summary>
	internal static unsafe std.qp* InitUserInfoVector(std.qp* self) {
		*((udbauth.YYUserInfo**)self) = null;
		*((udbauth.YYUserInfo**)self + 1) = null;
		((int*)self)[2] = 0;
		return self;
	}
	/// <summary>
	/// The element count is the byte distance between last and first divided by 112; for example,
	/// pointers 336 bytes apart give 3.
	/// </summary>
	internal static unsafe uint NextVerifyVectorSize(std.qq* self) {
		return unchecked((uint)((((int*)self)[1] - ((int*)self)[0]) / 112));
	}
	internal static unsafe std.qe* NextVerifyVectorEnd(std.qq* self, std.qe* result) {
		*((udbauth.NextVerify**)result) = *((udbauth.NextVerify**)self + 1);
		return result;
	}
	internal static unsafe std.qe* NextVerifyVectorBegin(std.qq* self, std.qe* result) {
		*((udbauth.NextVerify**)result) = *((udbauth.NextVerify**)self);
		return result;
	}
	/// <summary>
	/// Same as ClearUserInfoVector, with cmr as the per-element cleanup and a 112-byte stride.
	/// </summary>
	internal static unsafe void ClearNextVerifyVector(std.qq* self) {
		udbauth.NextVerify* last = *((udbauth.NextVerify**)self + 1);
		udbauth.NextVerify* current = *((udbauth.NextVerify**)self);
		while (current != last) {
			cmr(current);
			current = (udbauth.NextVerify*)((byte*)current + 112);
		}
		*((udbauth.NextVerify**)self + 1) = *((udbauth.NextVerify**)self);
	}
	internal static unsafe void PushNextVerify(std.qq* self, udbauth.NextVerify* _Val) {
		EmplaceNextVerify(self, _Val);
	}
	internal static unsafe void EmplaceNextVerify(std.qq* self, udbauth.NextVerify* value) {
		// Works the same way as EmplaceUserInfo, but for 112-byte verification steps, with csk handling
		// growth.
		udbauth.NextVerify** lastSlot = (udbauth.NextVerify**)((byte*)self + 4);
		uint last = *((uint*)lastSlot);
		if ((int)last != ((int*)self)[2]) {
			cmg(*lastSlot, value);
			*lastSlot = (udbauth.NextVerify*)((byte*)(*lastSlot) + 112);
		} else {
			csk(self, last, value);
		}
	}
	/// <summary>
	/// Like EmplaceUserInfoUnchecked: there is no capacity check, so the caller must guarantee
	/// space for one more 112-byte element.
	/// </summary>
	internal static unsafe void EmplaceNextVerifyUnchecked(std.qq* self, udbauth.NextVerify* value) {
		udbauth.NextVerify** lastSlot = (udbauth.NextVerify**)self + 1;
		cmg(*lastSlot, value);
		*lastSlot = (udbauth.NextVerify*)((byte*)(*lastSlot) + 112);
	}
	internal static unsafe void DestroyNextVerifyVector(std.qq* self) {
		cru(self);
	}
	internal static unsafe std.qq* InitNextVerifyVector(std.qq* self) {
		*((udbauth.NextVerify**)self) = null;
		*((udbauth.NextVerify**)self + 1) = null;
		((int*)self)[2] = 0;
		return self;
	}
	/// <summary>
	/// Bit 0 of flags chooses between cleanup only and cleanup plus freeing the 136-byte block; the
	/// pointer is returned in both cases. Example: flags 1 frees the memory, while flags 0 leaves
	/// it to the caller. The Delete*Event functions below repeat this with their own cleanup
	/// routines and sizes.
	/// </summary>
	internal static unsafe void* DeleteAuthCheckRegEvent(udbauth.AuthCheckRegEvent* self, uint flags) {
		cqy(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)136));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteRegisterEvent(udbauth.RegisterEvent* self, uint flags) {
		cqz(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)208));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteSendSmsEvent(udbauth.SendSmsEvent* self, uint flags) {
		cra(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)152));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteAnonymousEvent(udbauth.AnonymousEvent* self, uint flags) {
		crb(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)208));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteKickOffEvent(udbauth.KickOffEvent* self, uint flags) {
		crc(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)184));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteRefreshPicEvent(udbauth.RefreshPicEvent* self, uint flags) {
		crd(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)160));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteTimeoutEvent(udbauth.TimeoutEvent* self, uint flags) {
		cre(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)160));
		}
		return (void*)self;
	}
	internal static unsafe void* DeleteLoginEvent(udbauth.LoginEvent* self, uint flags) {
		crf(self);
		if ((flags & 1) != ((uint)0)) {
			delete((void*)self, ((uint)536));
		}
		return (void*)self;
	}
	internal static unsafe std.qe* InitNextVerifyIterator(std.qe* self, udbauth.NextVerify* pointer, std._Container_base0* container) {
		*((udbauth.NextVerify**)self) = pointer;
		return self;
	}
	internal static unsafe udbauth.AuthCheckRegEvent* AuthCheckRegEventPtrArrow(std.qc* self) {
		return *((udbauth.AuthCheckRegEvent**)self);
	}
	internal static unsafe udbauth.RegisterEvent* RegisterEventPtrArrow(std.qd* self) {
		return *((udbauth.RegisterEvent**)self);
	}
	internal static unsafe void CheckNextVerifyIteratorsCompatible(std.qf* self, std.qf* _Right) {
	}
	internal static unsafe udbauth.NextVerify* DerefNextVerifyConstIterator(std.qf* self) {
		return *((udbauth.NextVerify**)self);
	}
}
