/*
 * Manages raw memory for buffers, container headers, tree nodes, byte strings and the records
 * behind key strings and values, always through fixed byte offsets rather than declared fields.
 * Buffer allocators check a per-type count cap, compute the byte size, then call AllocateAligned
 * for 4096 bytes or more, @new for smaller sizes, and return null for zero. A backout record
 * starts with its first and last pointers both at the destination; each EmplaceOurErrorBackout or
 * EmplaceReaderErrorBackout call builds one 32-byte error and advances last, and the matching
 * Release call sets first to last and returns it. A tree insertion pairs InitTempNode with
 * AllocateTempNode, and then either ReleaseTempNode takes the node out or DestroyTreeTempNode
 * deletes its 40 bytes. Strings keep their characters inline or behind a pointer, depending on the
 * capacity word at offset 20.
 */
using System;

internal partial class Module1 {
    internal static unsafe Json.OurReader.StructuredError* AllocateOurStructuredErrors(std.jh* self, uint _Count) {
        // Each StructuredError takes 32 bytes. The cap 134217727 keeps _Count * 32 within uint:
        // 134217727 * 32 = 4294967264. Requests of 4096 bytes or more go through AllocateAligned, smaller ones
        // through @new, and zero returns null without allocating. For example, 128 errors (4096
        // bytes) use AllocateAligned, while 127 (4064 bytes) use @new.
        if (_Count > 134217727u) {
            aor();
        }
        uint byteCount = _Count * 32u;
        void* block;
        if (byteCount >= 4096u) {
            block = AllocateAligned(byteCount);
        } else if (byteCount != 0u) {
            block = @new(byteCount);
        } else {
            block = null;
        }
        return (Json.OurReader.StructuredError*)block;
    }
    internal static unsafe std.jh* GetOurErrorAllocator(std.jh* self) {
        return self;
    }
    /// <summary>
    /// Zeroes five consecutive 4-byte words, 20 bytes from self, so each pointer or count in the
    /// header starts at null or zero before first use; returning self lets the call be chained.
    /// </summary>
    internal static unsafe std.ji* InitOurErrorDeque(std.ji* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }
    internal static unsafe std.jj* GetOurErrorInfoAllocator(std.jj* self) {
        return self;
    }
    /// <summary>
    /// Zeroes three consecutive 4-byte words, the first 12 bytes of self, and returns self.
    /// </summary>
    internal static unsafe std.jx* InitVectorStorage(std.jx* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    /// <summary>
    /// Picks a new capacity: grow by half the current capacity, but never to less than _Newsize.
    /// With capacity 10, half is 5 and the geometric size is 15, so a request of 12 gets 15 and a
    /// request of 20 gets 20.
    /// </summary>
    internal static unsafe uint CalculateReaderErrorGrowth(std.ik* self, uint _Newsize) {
        // Capacity is the byte distance between the pointers at offsets 8 and 0, shifted right by
        // 5 to divide by the 32 bytes of each error. The subtraction and shift happen on int
        // before the cast.
        uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 5);
        uint half = capacity >> 1;
        // Comparing capacity with the cap minus half tests whether capacity + half would pass
        // 134217727 without computing that sum. For capacity 100000000, half is 50000000 and the
        // limit is 84217727, so _Newsize is returned unchanged.
        if (capacity > 134217727u - half) {
            return _Newsize;
        }
        uint geometric = half + capacity;
        if (geometric >= _Newsize) {
            return geometric;
        }
        return _Newsize;
    }
    internal static unsafe void UmoveReaderErrors(std.ik* self, Json.Reader.StructuredError* _First, Json.Reader.StructuredError* _Last, Json.Reader.StructuredError* _Dest) {
        blr(_First, _Last, _Dest, (std.jk*)self);
    }
    internal static unsafe Json.Reader.StructuredError* UmoveReaderErrorsToEnd(std.ik* self, Json.Reader.StructuredError* _First, Json.Reader.StructuredError* _Last, Json.Reader.StructuredError* _Dest) {
        return blr(_First, _Last, _Dest, (std.jk*)self);
    }
    /// <summary>
    /// Matches the cap in AllocateReaderStructuredErrors and GetBytesForStructuredErrors, so a size
    /// allowed here also passes the allocation check.
    /// </summary>
    internal static unsafe uint MaxReaderErrorVectorSize(std.ik* self) {
        return 134217727u;
    }
    internal static unsafe Json.Reader.StructuredError* AllocateReaderStructuredErrors(std.jk* self, uint _Count) {
        if (_Count > 134217727u) {
            aor();
        }
        uint byteCount = _Count * 32u;
        void* block;
        if (byteCount >= 4096u) {
            block = AllocateAligned(byteCount);
        } else if (byteCount != 0u) {
            block = @new(byteCount);
        } else {
            block = null;
        }
        return (Json.Reader.StructuredError*)block;
    }
    internal static unsafe std.jk* GetReaderErrorAllocator(std.jk* self) {
        return self;
    }
    internal static unsafe std.jl* InitReaderErrorDeque(std.jl* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }
    internal static unsafe std.jm* GetReaderErrorInfoAllocator(std.jm* self) {
        return self;
    }
    internal static unsafe std.jn* InitValueDeque(std.jn* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }
    internal static unsafe Json.Value** AllocateValuePointers(std.jo* self, uint _Count) {
        if (_Count > 1073741823u) {
            aor();
        }
        uint byteCount = _Count * 4u;
        void* block;
        if (byteCount >= 4096u) {
            block = AllocateAligned(byteCount);
        } else if (byteCount != 0u) {
            block = @new(byteCount);
        } else {
            block = null;
        }
        return (Json.Value**)block;
    }
    internal static unsafe std.jo* GetValuePointerAllocator(std.jo* self) {
        return self;
    }
    /// <summary>
    /// Measures the string by scanning up to its first zero byte, which is not counted, and passes
    /// that length to bjh together with _Off. For "ab" the length is 2. _Ptr must be
    /// zero-terminated, or the scan runs past the text.
    /// </summary>
    internal static unsafe std.cn* InsertCString(std.cn* self, uint _Off, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        while (*end != 0) {
            end++;
        }
        return bjh(self, _Off, _Ptr, (uint)(end - _Ptr));
    }
    /// <summary>
    /// Measures the length the same way as InsertCString, stopping at the first zero byte, and
    /// passes the pointer and that length to azp.
    /// </summary>
    internal static unsafe std.cn* AppendCString(std.cn* self, sbyte* _Ptr) {
        sbyte* end = _Ptr;
        while (*end != 0) {
            end++;
        }
        return azp(self, _Ptr, (uint)(end - _Ptr));
    }
    /// <summary>
    /// Compares the bytes as unsigned values even though the pointers are sbyte. A byte 0x80
    /// against 0x7F returns 1 because 128 &gt; 127, while a signed comparison would see -128 &lt;
    /// 127. The first differing byte decides the result, and bytes past _Count are never read.
    /// </summary>
    internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count) {
        // A _Count of zero skips the loop and reports the ranges as equal.
        for (uint remaining = _Count; remaining != 0u; remaining--) {
            byte left = *(byte*)_First1;
            byte right = *(byte*)_First2;
            if (left < right) {
                return -1;
            }
            if (left > right) {
                return 1;
            }
            _First1++;
            _First2++;
        }
        return 0;
    }
    internal static unsafe std.jh* OurErrorVectorAllocator(std.im* self) {
        return (std.jh*)self;
    }
    internal static unsafe void UmoveIfNoexceptOurErrors(std.im* self, Json.OurReader.StructuredError* _First, Json.OurReader.StructuredError* _Last, Json.OurReader.StructuredError* _Dest, std.y tag) {
        blp(_First, _Last, _Dest, (std.jh*)self);
    }
    /// <summary>
    /// Uses the same formula as CalculateReaderErrorGrowth: the bytes between the words at offsets
    /// 0 and 8, divided by 32.
    /// </summary>
    internal static unsafe uint OurErrorVectorCapacity(std.im* self) {
        return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 5);
    }
    internal static unsafe uint MaxOurStructuredErrors(std.jh* allocator) {
        return 134217727u;
    }
    internal static unsafe std.jk* ReaderErrorVectorAllocator(std.ik* self) {
        return (std.jk*)self;
    }
    internal static unsafe void UmoveIfNoexceptReaderErrors(std.ik* self, Json.Reader.StructuredError* _First, Json.Reader.StructuredError* _Last, Json.Reader.StructuredError* _Dest, std.y tag) {
        blr(_First, _Last, _Dest, (std.jk*)self);
    }
    internal static unsafe uint ReaderErrorVectorCapacity(std.ik* self) {
        return (uint)(*(int*)((nint)self + 8) - *(int*)self >> 5);
    }
    internal static unsafe uint MaxReaderStructuredErrors(std.jk* allocator) {
        return 134217727u;
    }
    internal static unsafe uint MaxValuePointerVectorSize(std.iy* self) {
        return 1073741823u;
    }
    /// <summary>
    /// Uses the same sizing as AllocateValuePointers: 4 bytes per entry, a cap of 1073741823, the
    /// 4096-byte threshold, and null for a count of zero.
    /// </summary>
    internal static unsafe Json.Value*** AllocateValuePointerBlocks(std.kb* self, uint _Count) {
        if (_Count > 1073741823u) {
            aor();
        }
        uint byteCount = _Count * 4u;
        void* block;
        if (byteCount >= 4096u) {
            block = AllocateAligned(byteCount);
        } else if (byteCount != 0u) {
            block = @new(byteCount);
        } else {
            block = null;
        }
        return (Json.Value***)block;
    }
    internal static unsafe std.jh* OurErrorVectorDataAllocator(std.js* self) {
        return (std.jh*)self;
    }
    internal static unsafe std.jk* ReaderErrorVectorDataAllocator(std.jw* self) {
        return (std.jk*)self;
    }
    internal static unsafe std.jo* ValuePointerVectorAllocator(std.iy* self) {
        return (std.jo*)self;
    }
    internal static unsafe uint MaxValuePointers(std.jo* allocator) {
        return 1073741823u;
    }
    internal static unsafe std.jo* ValuePointerDataAllocator(std.ka* self) {
        return (std.jo*)self;
    }
    internal static unsafe std.jr* InitTreeValue(std.jr* self, std._Zero_then_variadic_args_t tag) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    internal static unsafe sbyte* ForwardCharPointer(sbyte* _Ptr) {
        return _Ptr;
    }
    internal static unsafe std.db* ForwardDbArg(std.db* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Copies the pointer value held in *reader into the first word of self. The variable that
    /// reader points to is left unchanged.
    /// </summary>
    internal static unsafe std.jc* InitCharReaderHolder(std.jc* self, std._Zero_then_variadic_args_t tag, Json.CharReader** reader) {
        *(Json.CharReader**)self = *reader;
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLowerBoundNode(std.iu* self, std.iz* _Bound, std.cn* _Keyval) {
        // This is true only when the flag byte at offset 13 is zero and CompareStrings of _Keyval against the
        // node key at offset 16 is not negative.
        return *(sbyte*)((nint)_Bound + 13) == 0 && CompareStrings(_Keyval, (std.cn*)((nint)_Bound + 16)) >= 0;
    }
    internal static unsafe std.iz* ExchangeNode(std.iz** _Val, std.iz** _New_val) {
        std.iz* previous = *_Val;
        *_Val = *_New_val;
        return previous;
    }
    /// <summary>
    /// The 40-byte size matches the delete in DestroyTreeTempNode, so nodes freed by either path
    /// are freed with the same size.
    /// </summary>
    internal static unsafe void DeallocateTreeNode(std.jf* _Al, std.iz* _Ptr) {
        delete(_Ptr, 40u);
    }
    internal static unsafe std.jh* ForwardOurErrorAllocatorArg(std.jh* _Arg) {
        return _Arg;
    }
    internal static unsafe Json.OurReader.ErrorInfo* ForwardOurErrorInfoArg(Json.OurReader.ErrorInfo* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructOurErrorInfo(std.jj* allocator, Json.OurReader.ErrorInfo* _Ptr, Json.OurReader.ErrorInfo* source) {
        avo(_Ptr, source);
    }
    /// <summary>
    /// The 8 bytes match the two 4-byte words written by ConstructContainerProxy.
    /// </summary>
    internal static unsafe void DeallocateContainerProxy(std.ki* _Al, std._Container_proxy* _Ptr) {
        delete(_Ptr, 8u);
    }
    internal static unsafe std._Container_proxy* AddressOfContainerProxy(std._Container_proxy* _Ptr) {
        return _Ptr;
    }
    /// <summary>
    /// Stores the container pointer in the first word and clears the second word at offset 4.
    /// </summary>
    internal static unsafe void ConstructContainerProxy(std._Container_proxy* _Obj, std._Container_base12** container) {
        *(std._Container_base12**)_Obj = *container;
        *(int*)((nint)_Obj + 4) = 0;
    }
    internal static unsafe std.jk* ForwardReaderErrorAllocatorArg(std.jk* _Arg) {
        return _Arg;
    }
    internal static unsafe Json.Reader.ErrorInfo* ForwardReaderErrorInfoArg(Json.Reader.ErrorInfo* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructReaderErrorInfo(std.jm* allocator, Json.Reader.ErrorInfo* _Ptr, Json.Reader.ErrorInfo* source) {
        auc(_Ptr, source);
    }
    internal static unsafe std.jg* ForwardKeyCompareArg(std.jg* _Arg) {
        return _Arg;
    }
    internal static unsafe std._Zero_then_variadic_args_t* ForwardZeroThenVariadicTag(std._Zero_then_variadic_args_t* _Arg) {
        return _Arg;
    }
    internal static unsafe void VerifyOurErrorInfoRange(Json.OurReader.ErrorInfo*** _First, Json.OurReader.ErrorInfo*** _Last) {
    }
    internal static unsafe Json.OurReader.ErrorInfo** UnfancyOurErrorInfoPointer(Json.OurReader.ErrorInfo** _Ptr) {
        return _Ptr;
    }
    internal static unsafe Json.OurReader.ErrorInfo** UnwrapOurErrorInfoIterator(Json.OurReader.ErrorInfo** _Src, int unused) {
        return _Src;
    }
    /// <summary>
    /// Copies by byte count with memmove, so the source and destination ranges may overlap. It
    /// returns the end of the written range: for 3 elements it is _Dest plus 3 elements, which is
    /// where the next copy would continue.
    /// </summary>
    internal static unsafe Json.OurReader.ErrorInfo** CopyOurErrorInfoPointers(Json.OurReader.ErrorInfo** _First, Json.OurReader.ErrorInfo** _Last, Json.OurReader.ErrorInfo** _Dest) {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, byteCount);
        return (Json.OurReader.ErrorInfo**)((byte*)_Dest + byteCount);
    }
    internal static unsafe void SeekOurErrorInfoIterator(Json.OurReader.ErrorInfo*** _It, Json.OurReader.ErrorInfo** _UIt) {
        *_It = _UIt;
    }
    internal static unsafe void VerifyReaderErrorInfoRange(Json.Reader.ErrorInfo*** _First, Json.Reader.ErrorInfo*** _Last) {
    }
    internal static unsafe Json.Reader.ErrorInfo** UnfancyReaderErrorInfoPointer(Json.Reader.ErrorInfo** _Ptr) {
        return _Ptr;
    }
    internal static unsafe Json.Reader.ErrorInfo** UnwrapReaderErrorInfoIterator(Json.Reader.ErrorInfo** _Src, int unused) {
        return _Src;
    }
    /// <summary>
    /// Works like CopyOurErrorInfoPointers: an overlap-tolerant memmove of the byte span, then a
    /// return of the end of the destination range.
    /// </summary>
    internal static unsafe Json.Reader.ErrorInfo** CopyReaderErrorInfoPointers(Json.Reader.ErrorInfo** _First, Json.Reader.ErrorInfo** _Last, Json.Reader.ErrorInfo** _Dest) {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, byteCount);
        return (Json.Reader.ErrorInfo**)((byte*)_Dest + byteCount);
    }
    internal static unsafe void SeekReaderErrorInfoIterator(Json.Reader.ErrorInfo*** _It, Json.Reader.ErrorInfo** _UIt) {
        *_It = _UIt;
    }
    internal static unsafe Json.Value** ForwardValuePointerArg(Json.Value** _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructValuePointer(std.jo* allocator, Json.Value** _Ptr, Json.Value** source) {
        *_Ptr = *source;
    }
    internal static unsafe std.cn* AddressOfString(std.cn* _Ptr) {
        return _Ptr;
    }
    internal static unsafe void ConstructNodePointer(std.iz** _Obj, std.iz** source) {
        *_Obj = *source;
    }
    internal static unsafe std.eg* ForwardEgArg(std.eg* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Pairs take 8 bytes each, so the shift by 3 multiplies by 8. The cap keeps the product in
    /// range, since 536870911 * 8 = 4294967288. For example, 10 pairs give 80 bytes.
    /// </summary>
    internal static uint GetBytesForPairs(uint _Count) {
        if (_Count > 536870911u) {
            aor();
        }
        return _Count << 3;
    }
    internal static unsafe std.ja* MoveNodePair(std.ja* _Val) {
        return _Val;
    }
    /// <summary>
    /// Gives the same byte count that the structured-error allocators compute, 32 per error. For
    /// example, 5 errors need 160 bytes.
    /// </summary>
    internal static uint GetBytesForStructuredErrors(uint _Count) {
        if (_Count > 134217727u) {
            aor();
        }
        return _Count * 32u;
    }
    /// <summary>
    /// memmove keeps an overlapping shift of pointer blocks correct. The return value is _Dest
    /// advanced by the number of bytes moved.
    /// </summary>
    internal static unsafe Json.Value*** MoveValuePointers(Json.Value*** _First, Json.Value*** _Last, Json.Value*** _Dest) {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, byteCount);
        return (Json.Value***)((byte*)_Dest + byteCount);
    }
    /// <summary>
    /// Pointer subtraction on the two block pointers gives an element count, not bytes. For
    /// example, if *_Last is 3 entries past *_First, the result is 3.
    /// </summary>
    internal static unsafe int ValuePointerBlockDistance(Json.Value**** _First, Json.Value**** _Last) {
        return (int)(*_Last - *_First);
    }
    internal static unsafe void DestroyValuePointerRange(Json.Value*** _First, Json.Value*** _Last) {
    }
    internal static unsafe void VerifyEgRange(std.eg* _Left, std.eg* _Right) {
    }
    /// <summary>
    /// Sets the first pointer to the last one, so the tracked range becomes empty, and returns the
    /// end of the elements built so far. This hands those elements over to the caller.
    /// </summary>
    internal static unsafe Json.Reader.StructuredError* ReleaseReaderErrorBackout(std.kp* self) {
        Json.Reader.StructuredError* last = *(Json.Reader.StructuredError**)((nint)self + 4);
        *(Json.Reader.StructuredError**)self = last;
        return last;
    }
    /// <summary>
    /// Layout is the first pointer at offset 0, the last pointer at offset 4 and the allocator at
    /// offset 8. Both pointers start at _Dest, so nothing is built yet.
    /// </summary>
    internal static unsafe std.kp* InitReaderErrorBackout(std.kp* self, Json.Reader.StructuredError* _Dest, std.jk* _Al_) {
        *(Json.Reader.StructuredError**)self = _Dest;
        *(Json.Reader.StructuredError**)((nint)self + 4) = _Dest;
        *(std.jk**)((nint)self + 8) = _Al_;
        return self;
    }
    /// <summary>
    /// Has the same effect as ReleaseReaderErrorBackout, for the other error type: first is set to
    /// last, and last is returned.
    /// </summary>
    internal static unsafe Json.OurReader.StructuredError* ReleaseOurErrorBackout(std.kq* self) {
        Json.OurReader.StructuredError* last = *(Json.OurReader.StructuredError**)((nint)self + 4);
        *(Json.OurReader.StructuredError**)self = last;
        return last;
    }
    internal static unsafe std.kq* InitOurErrorBackout(std.kq* self, Json.OurReader.StructuredError* _Dest, std.jh* _Al_) {
        *(Json.OurReader.StructuredError**)self = _Dest;
        *(Json.OurReader.StructuredError**)((nint)self + 4) = _Dest;
        *(std.jh**)((nint)self + 8) = _Al_;
        return self;
    }
    /// <summary>
    /// Clears the node slot at offset 4 before returning the node. After this, DestroyTreeTempNode
    /// sees null and does not delete a node that the caller now holds.
    /// </summary>
    internal static unsafe std.iz* ReleaseTempNode(std.kt* self) {
        std.iz* node = *(std.iz**)((nint)self + 4);
        *(int*)((nint)self + 4) = 0;
        return node;
    }
    internal static unsafe std.cn* MoveString(std.cn* _Val) {
        return _Val;
    }
    internal static unsafe std.ja* InitNodePair(std.ja* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LessKeys(std.jg* self, std.cn* _Left, std.cn* _Right) {
        return CompareStrings(_Left, _Right) < 0;
    }
    internal static unsafe std.jg* GetTreeKeyCompare(std.iu* self) {
        return (std.jg*)self;
    }
    /// <summary>
    /// Compares the count at offset 4 with MaxTreeSize's limit before a node is added. When the
    /// tree already holds 107374182 entries, asr is called instead of letting the count grow.
    /// </summary>
    internal static unsafe void CheckTreeGrowth(std.iu* self) {
        if (107374182 == *(int*)((nint)self + 4)) {
            asr();
        }
    }
    internal static unsafe std.jf* GetTreeNodeAllocator(std.jf* self) {
        return self;
    }
    internal static unsafe std.cn* MoveStringValue(std.cn* _Val) {
        return _Val;
    }
    /// <summary>
    /// Truncates the string to _Off characters. The length word is at offset 16, the capacity word
    /// at offset 20.
    /// </summary>
    internal static unsafe std.cn* EraseStringTail(std.cn* self, uint _Off) {
        // An _Off greater than the current length goes to bes rather than extending the string; an
        // _Off equal to the length is allowed.
        if (*(uint*)((nint)self + 16) < _Off) {
            bes();
        }
        *(uint*)((nint)self + 16) = _Off;
        sbyte* data = (sbyte*)self;
        // With a capacity of 16 or more, the characters are reached through the pointer stored at
        // offset 0; below that, they sit inline starting at offset 0.
        if (*(uint*)((nint)self + 20) >= 16u) {
            data = *(sbyte**)self;
        }
        // Writes a zero byte at the new end so the text stays terminated. For "hello" cut at 2,
        // the buffer reads "he" followed by 0.
        data[_Off] = 0;
        return self;
    }
    internal static unsafe void DestroyTreeTempNodeHolder(std.kx* self) {
        DestroyTreeTempNode((std.kt*)self);
    }
    /// <summary>
    /// Deletes a node only when one is still held at offset 4. A node that was never allocated, or
    /// that ReleaseTempNode already took, is skipped.
    /// </summary>
    internal static unsafe void DestroyTreeTempNode(std.kt* self) {
        std.iz* node = *(std.iz**)((nint)self + 4);
        if (node != null) {
            delete(node, 40u);
        }
    }
    internal static unsafe std.jg* GetKeyCompareOf(std.kk* self) {
        return (std.jg*)self;
    }
    /// <summary>
    /// 107374182 multiplied by the 40 bytes deleted per node is 4294967280, which is still within
    /// uint.
    /// </summary>
    internal static unsafe uint MaxTreeSize(std.iu* self) {
        return 107374182u;
    }
    internal static unsafe std.jf* GetTreeAllocator(std.iu* self) {
        return (std.jf*)self;
    }
    internal static unsafe uint MaxTreeNodes(std.jf* allocator) {
        return 107374182u;
    }
    internal static unsafe std.jf* GetTreeValueAllocator(std.jr* self) {
        return (std.jf*)self;
    }
    /// <summary>
    /// Copies the node pointer into the first word and the single byte of the flag into offset 4.
    /// </summary>
    internal static unsafe std.km* InitInsertResult(std.km* self, std.iz** _Val1, bool* _Val2) {
        *(std.iz**)self = *_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }
    internal static unsafe std.cn* ForwardStringArg(std.cn* _Arg) {
        return _Arg;
    }
    internal static unsafe std.km* InitInsertResultCopy(std.km* self, std.iz** _Val1, bool* _Val2) {
        *(std.iz**)self = *_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }
    internal static unsafe std.it* ForwardItArg(std.it* _Arg) {
        return _Arg;
    }
    internal static unsafe bool* ForwardBoolArg(bool* _Arg) {
        return _Arg;
    }
    internal static unsafe Json.CharReader** ForwardCharReaderArg(Json.CharReader** _Arg) {
        return _Arg;
    }
    internal static unsafe void DestroyNodePointer(std.iz** _Obj) {
    }
    internal static unsafe std._Container_proxy* MoveContainerProxy(std._Container_proxy* _Val) {
        return _Val;
    }
    internal static unsafe std._Container_base12** ForwardContainerBaseArg(std._Container_base12** _Arg) {
        return _Arg;
    }
    internal static unsafe std.iz** MoveNodePointer(std.iz** _Val) {
        return _Val;
    }
    internal static unsafe std.iz** ForwardNodePointerArg(std.iz** _Arg) {
        return _Arg;
    }
    internal static unsafe Json.OurReader.StructuredError* UnfancyOurStructuredError(Json.OurReader.StructuredError* _Ptr) {
        return _Ptr;
    }
    internal static unsafe Json.OurReader.StructuredError* ForwardOurStructuredErrorArg(Json.OurReader.StructuredError* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Builds one error at the last pointer and then advances that pointer by 32 bytes. Each call
    /// therefore appends right after the previous element.
    /// </summary>
    internal static unsafe void EmplaceOurErrorBackout(std.kq* self, Json.OurReader.StructuredError* source) {
        Json.OurReader.StructuredError* last = *(Json.OurReader.StructuredError**)((nint)self + 4);
        *(int*)last = *(int*)source;
        *(int*)((nint)last + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)last + 8), (std.cn*)((nint)source + 8));
        *(Json.OurReader.StructuredError**)((nint)self + 4) = (Json.OurReader.StructuredError*)((nint)last + 32);
    }
    internal static unsafe Json.Reader.StructuredError* UnfancyReaderStructuredError(Json.Reader.StructuredError* _Ptr) {
        return _Ptr;
    }
    internal static unsafe Json.Reader.StructuredError* ForwardReaderStructuredErrorArg(Json.Reader.StructuredError* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Does the same as EmplaceOurErrorBackout for the reader error type, with the same 32-byte
    /// stride and field layout.
    /// </summary>
    internal static unsafe void EmplaceReaderErrorBackout(std.kp* self, Json.Reader.StructuredError* source) {
        Json.Reader.StructuredError* last = *(Json.Reader.StructuredError**)((nint)self + 4);
        *(int*)last = *(int*)source;
        *(int*)((nint)last + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)last + 8), (std.cn*)((nint)source + 8));
        *(Json.Reader.StructuredError**)((nint)self + 4) = (Json.Reader.StructuredError*)((nint)last + 32);
    }
    internal static unsafe void VerifyValuePointerBlockRange(Json.Value**** _First, Json.Value**** _Last) {
    }
    internal static unsafe Json.Value*** UnfancyValuePointerBlock(Json.Value*** _Ptr) {
        return _Ptr;
    }
    internal static unsafe Json.Value*** UnwrapValuePointerBlockIterator(Json.Value*** _Src, int unused) {
        return _Src;
    }
    internal static unsafe Json.Value*** CopyValuePointerBlocks(Json.Value*** _First, Json.Value*** _Last, Json.Value*** _Dest) {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        memmove(_Dest, _First, byteCount);
        return (Json.Value***)((byte*)_Dest + byteCount);
    }
    internal static unsafe void SeekValuePointerBlockIterator(Json.Value**** _It, Json.Value*** _UIt) {
        *_It = _UIt;
    }
    /// <summary>
    /// Stores the untyped new pointer as a node pointer and returns the old value, so the caller
    /// keeps the node being replaced.
    /// </summary>
    internal static unsafe std.iz* ExchangeNodePointer(std.iz** _Val, void** _New_val) {
        std.iz* previous = *_Val;
        *_Val = (std.iz*)*_New_val;
        return previous;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LessStrings(std.cn* _Left, std.cn* _Right) {
        return CompareStrings(_Left, _Right) < 0;
    }
    /// <summary>
    /// Clears the slot before asking bif for one node through the allocator stored at offset 0. The
    /// slot receives bif's result.
    /// </summary>
    internal static unsafe void AllocateTempNode(std.kt* self) {
        *(std.iz**)((nint)self + 4) = null;
        *(std.iz**)((nint)self + 4) = bif(*(std.jf**)self, 1u);
    }
    /// <summary>
    /// Starting with a null node makes DestroyTreeTempNode do nothing when AllocateTempNode is
    /// never reached.
    /// </summary>
    internal static unsafe std.kt* InitTempNode(std.kt* self, std.jf* _Al_) {
        *(std.jf**)self = _Al_;
        *(std.iz**)((nint)self + 4) = null;
        return self;
    }
    internal static unsafe std.iz** ForwardInsertedNodeArg(std.iz** _Arg) {
        return _Arg;
    }
    internal static unsafe bool* ForwardInsertedFlagArg(bool* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructString(std.jf* allocator, std.cn* _Ptr, std.cn* source) {
        dak(_Ptr, source);
    }
    internal static unsafe void ConstructNodePointerCopy(std.iz** _Obj, std.iz** source) {
        *_Obj = *source;
    }
    internal static unsafe std.iz** ForwardNodePointerRefArg(std.iz** _Arg) {
        return _Arg;
    }
    internal static unsafe Json.OurReader.StructuredError* ForwardOurStructuredErrorValue(Json.OurReader.StructuredError* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Builds into uninitialised storage with the same layout as EmplaceOurErrorBackout: two
    /// integers, then the string copied at offset 8.
    /// </summary>
    internal static unsafe void ConstructOurStructuredError(std.jh* allocator, Json.OurReader.StructuredError* _Ptr, Json.OurReader.StructuredError* source) {
        *(int*)_Ptr = *(int*)source;
        *(int*)((nint)_Ptr + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)_Ptr + 8), (std.cn*)((nint)source + 8));
    }
    internal static unsafe Json.Reader.StructuredError* ForwardReaderStructuredErrorValue(Json.Reader.StructuredError* _Arg) {
        return _Arg;
    }
    internal static unsafe void ConstructReaderStructuredError(std.jk* allocator, Json.Reader.StructuredError* _Ptr, Json.Reader.StructuredError* source) {
        *(int*)_Ptr = *(int*)source;
        *(int*)((nint)_Ptr + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)_Ptr + 8), (std.cn*)((nint)source + 8));
    }
    /// <summary>
    /// Copies into an existing error using the same field order as ConstructOurStructuredError, and
    /// returns self so calls can be chained.
    /// </summary>
    internal static unsafe Json.OurReader.StructuredError* CopyOurStructuredError(Json.OurReader.StructuredError* self, Json.OurReader.StructuredError* source) {
        *(int*)self = *(int*)source;
        *(int*)((nint)self + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)self + 8), (std.cn*)((nint)source + 8));
        return self;
    }
    internal static unsafe Json.Reader.StructuredError* CopyReaderStructuredError(Json.Reader.StructuredError* self, Json.Reader.StructuredError* source) {
        *(int*)self = *(int*)source;
        *(int*)((nint)self + 4) = *(int*)((nint)source + 4);
        dak((std.cn*)((nint)self + 8), (std.cn*)((nint)source + 8));
        return self;
    }
    internal static unsafe std._Container_base0* GetIteratorContainer(std._Iterator_base0* self) {
        return null;
    }
    internal static unsafe std.ie* PassThroughIe(std.ie* self) {
        return self;
    }
    /// <summary>
    /// Stores only the pointer; the characters are not copied, so they must stay valid for as long
    /// as this record is used.
    /// </summary>
    internal static unsafe Json.StaticString* InitStaticString(Json.StaticString* self, sbyte* czstring) {
        *(sbyte**)self = czstring;
        return self;
    }
    internal static unsafe sbyte* StaticStringCStr(Json.StaticString* self) {
        return *(sbyte**)self;
    }
    /// <summary>
    /// Returns a length and a start pointer for two encodings. Unprefixed text is measured up to
    /// its zero byte, so "abc" gives length 3 with the value at prefixed.
    /// </summary>
    internal static unsafe void DecodePrefixedString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isPrefixed, sbyte* prefixed, uint* length, sbyte** value) {
        if (!isPrefixed) {
            sbyte* end = prefixed;
            while (*end != 0) {
                end++;
            }
            *length = (uint)(end - prefixed);
            *value = prefixed;
        } else {
            *length = *(uint*)prefixed;
            *value = prefixed + 4;
        }
    }
    internal static unsafe void ReleaseStringValue(sbyte* value) {
        free(value);
    }
    internal static unsafe void ReleasePrefixedString(sbyte* value, uint length) {
        free(value);
    }
    internal static unsafe std.me* ResetMeHandle(std.me* self) {
        *(int*)self = 0;
        return self;
    }
    internal static unsafe std.ma* ResetMaHandle(std.ma* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// The word at offset 0 points to a node, and the value starts 24 bytes into that node.
    /// </summary>
    internal static unsafe Json.Value* DerefValueIterator(Json.ValueIteratorBase* self) {
        return (Json.Value*)(*(byte**)self + 24);
    }
    internal static unsafe void IncrementValueIterator(Json.ValueIteratorBase* self) {
        bwc((std.mg*)self);
    }
    internal static unsafe void DecrementValueIterator(Json.ValueIteratorBase* self) {
        bwb((std.mg*)self);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEqualValueIterator(Json.ValueIteratorBase* self, Json.ValueIteratorBase* other) {
        if (*(byte*)((nint)self + 4) != 0) {
            return *(byte*)((nint)other + 4) != 0;
        }
        return *(void**)self == *(void**)other;
    }
    /// <summary>
    /// The message string sits at offset 12. It uses the same inline-or-pointer rule as
    /// EraseStringTail: a capacity word of 16 or more at message + 20 means the text is behind a
    /// pointer.
    /// </summary>
    internal static unsafe sbyte* ExceptionWhat(Json.Exception* self) {
        std.cn* message = (std.cn*)((nint)self + 12);
        sbyte* text = (sbyte*)message;
        if (*(uint*)((nint)message + 20) >= 16u) {
            text = *(sbyte**)message;
        }
        return text;
    }
    internal static unsafe Json.Value.CommentInfo* InitCommentInfo(Json.Value.CommentInfo* self) {
        *(int*)self = 0;
        return self;
    }
    /// <summary>
    /// Frees the comment only when the pointer is set, so a record fresh from InitCommentInfo frees
    /// nothing.
    /// </summary>
    internal static unsafe void DestroyCommentInfo(Json.Value.CommentInfo* self) {
        sbyte* comment = *(sbyte**)self;
        if (comment != null) {
            free(comment);
        }
    }
    /// <summary>
    /// Index form: a null pointer plus the raw index in the second word. DestroyCZString skips null
    /// pointers, so nothing is freed for this form.
    /// </summary>
    internal static unsafe Json.Value.CZString* CreateCZString(Json.Value.CZString* self, uint index) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)index;
        return self;
    }
    /// <summary>
    /// Packs the length above two policy bits. Length 5 with policy bits 1 gives (5 &lt;&lt; 2) | 1
    /// = 21, and CZStringLength recovers 21 &gt;&gt; 2 = 5. Lengths need to fit in 30 bits to
    /// survive the shift.
    /// </summary>
    internal static unsafe Json.Value.CZString* CreateCZString(Json.Value.CZString* self, sbyte* str, uint length, Json.Value.CZString.DuplicationPolicy allocate) {
        *(sbyte**)self = str;
        *(int*)((nint)self + 4) = (int)length << 2 | (int)allocate & 3;
        return self;
    }
    /// <summary>
    /// Copies one key record into another. A non-null pointer with non-zero policy bits gets its
    /// own copy from bpb and is marked duplicate. A non-null pointer with zero bits is shared and
    /// marked noDuplication. The index form, with a null pointer, copies its whole word unchanged.
    /// </summary>
    internal static unsafe Json.Value.CZString* CreateCZString(Json.Value.CZString* self, Json.Value.CZString* other) {
        uint storage = *(uint*)((nint)other + 4);
        sbyte* otherCstr = *(sbyte**)other;
        sbyte* cstr;
        if ((storage & 3u) != 0u && otherCstr != null) {
            cstr = bpb(otherCstr, storage >> 2);
        } else {
            cstr = otherCstr;
        }
        *(sbyte**)self = cstr;
        uint policy;
        if (otherCstr != null) {
            policy = (storage & 3u) != 0u
                ? (uint)Json.Value.CZString.DuplicationPolicy.duplicate
                : (uint)Json.Value.CZString.DuplicationPolicy.noDuplication;
        } else {
            policy = storage & 3u;
        }
        *(uint*)((nint)self + 4) = (storage & ~3u) | (policy & 3u);
        return self;
    }
    /// <summary>
    /// Nulling other's pointer means DestroyCZString on other frees nothing, so the string is owned
    /// only by self.
    /// </summary>
    internal static unsafe Json.Value.CZString* MoveCZString(Json.Value.CZString* self, Json.Value.CZString* other) {
        *(sbyte**)self = *(sbyte**)other;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(sbyte**)other = null;
        return self;
    }
    internal static unsafe void DestroyCZString(Json.Value.CZString* self) {
        sbyte* cstr = *(sbyte**)self;
        // Frees only when the policy bits equal duplicate. Shared strings and index keys are left
        // alone.
        if (cstr != null && (*(int*)((nint)self + 4) & 3) == (int)Json.Value.CZString.DuplicationPolicy.duplicate) {
            free(cstr);
        }
    }
    /// <summary>
    /// Swaps both the pointer and the packed word, so each record keeps a matching length and
    /// policy.
    /// </summary>
    internal static unsafe void SwapCZString(Json.Value.CZString* self, Json.Value.CZString* other) {
        sbyte* cstr = *(sbyte**)self;
        *(sbyte**)self = *(sbyte**)other;
        *(sbyte**)other = cstr;
        uint storage = *(uint*)((nint)self + 4);
        *(uint*)((nint)self + 4) = *(uint*)((nint)other + 4);
        *(uint*)((nint)other + 4) = storage;
    }
    /// <summary>
    /// Returns the whole second word. This is meaningful for the index form; for string keys the
    /// word also holds the packed length and policy bits.
    /// </summary>
    internal static unsafe uint CZStringIndex(Json.Value.CZString* self) {
        return *(uint*)((nint)self + 4);
    }
    internal static unsafe sbyte* CZStringData(Json.Value.CZString* self) {
        return *(sbyte**)self;
    }
    /// <summary>
    /// Drops the two policy bits to get the stored length.
    /// </summary>
    internal static unsafe uint CZStringLength(Json.Value.CZString* self) {
        return *(uint*)((nint)self + 4) >> 2;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CZStringIsStaticString(Json.Value.CZString* self) {
        return (*(int*)((nint)self + 4) & 3) == (int)Json.Value.CZString.DuplicationPolicy.noDuplication;
    }
    /// <summary>
    /// Calls bsg with the type first and then writes the number into the first 8 bytes, so the
    /// number replaces whatever bsg left there.
    /// </summary>
    internal static unsafe Json.Value* CreateValue(Json.Value* self, int value) {
        bsg(self, Json.ValueType.intValue, false);
        *(long*)self = value;
        return self;
    }
    internal static unsafe Json.Value* CreateValue(Json.Value* self, uint value) {
        bsg(self, Json.ValueType.uintValue, false);
        *(ulong*)self = value;
        return self;
    }
    internal static unsafe Json.Value* CreateValue(Json.Value* self, long value) {
        bsg(self, Json.ValueType.intValue, false);
        *(long*)self = value;
        return self;
    }
    internal static unsafe Json.Value* CreateValue(Json.Value* self, ulong value) {
        bsg(self, Json.ValueType.uintValue, false);
        *(ulong*)self = value;
        return self;
    }
    internal static unsafe Json.Value* CreateValue(Json.Value* self, double value) {
        bsg(self, Json.ValueType.realValue, false);
        *(double*)self = value;
        return self;
    }
}
