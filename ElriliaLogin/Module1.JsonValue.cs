/*
 * Low-level helpers over fixed 32-bit layouts: three-word vector headers, a string layout with its
 * size at offset 16 and capacity at offset 20, 48-byte tree nodes linked at offsets 0, 4 and 8
 * with flag bytes at 12 and 13, and 32-byte path arguments. Each allocation helper first checks
 * the count against a limit chosen so that count times element size still fits in a uint. It then
 * sends large requests to AllocateAligned and small ones to @new. Growth helpers compute 1.5 times
 * the current capacity. Backout and holder structs track partly built ranges and pending nodes,
 * and releasing them clears what later cleanup would touch. Many members return their argument
 * unchanged.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void SwapInt32(int* _Left, int* _Right)
    {
        int temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void SwapCString(sbyte** _Left, sbyte** _Right)
    {
        sbyte* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void SwapUInt32(uint* _Left, uint* _Right)
    {
        uint temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Picks _Right only when it is strictly smaller, so a tie returns _Left; with both values 5,
    /// _Left comes back.
    /// </summary>
    internal static unsafe uint* MinUInt32(uint* _Left, uint* _Right)
    {
        return *_Right >= *_Left ? _Left : _Right;
    }

    internal static unsafe void SwapCommentInfo(Json.Value.CommentInfo** _Left, Json.Value.CommentInfo** _Right)
    {
        Json.Value.CommentInfo* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Both bounds are widened to double before comparing, and a NaN fails both tests, so NaN
    /// returns false. 2147483647.5 against int.MaxValue also returns false because it exceeds the
    /// bound.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InRangeInt32(double d, int min, int max)
    {
        return d >= min && d <= max;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InRangeUInt32(double d, int min, uint max)
    {
        return d >= min && d <= max;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InRangeInt64(double d, long min, long max)
    {
        return d >= min && d <= max;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InRangeUInt64(double d, int min, ulong max)
    {
        return d >= min && d <= max;
    }

    /// <summary>
    /// Forwards to StringEquals, which does the length and byte comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEqualsOperator(std.cn* _Left, sbyte* _Right)
    {
        return StringEquals(_Left, _Right);
    }

    /// <summary>
    /// The allocator argument is not read; construction is left entirely to dak.
    /// </summary>
    internal static unsafe void ConstructStringAt(std.jq* allocator, std.cn* _Ptr, std.cn* source)
    {
        dak(_Ptr, source);
    }

    internal static unsafe std.jq* ForwardStringAllocator(std.jq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the 4-byte fields at offsets 0, 4 and 8. The growth helpers read offset 0 as the
    /// start and offset 8 as the capacity end, so a zeroed header yields capacity 0. The tag and
    /// allocator are ignored.
    /// </summary>
    internal static unsafe std.kd* InitStringVectorWithAllocator(std.kd* storage, std._One_then_variadic_args_t tag, std.jq* _Val1)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    internal static unsafe std.kd* InitStringVector(std.kd* storage, std._Zero_then_variadic_args_t tag)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    /// <summary>
    /// Walks the tree by recursing into the link at offset 8 and looping down the link at offset 0,
    /// so recursion depth follows only one side. It stops at any node whose byte at offset 13 is
    /// nonzero, which is how BuyHeadNode marks the self-linked head. The next link is read before
    /// the node goes to bzo, so the walk never reads a node after handing it over.
    /// </summary>
    internal static unsafe void EraseValueTree(std.mw* tree, std.my* _Al, std.mv* _Rootnode)
    {
        while (*((sbyte*)_Rootnode + 13) == 0)
        {
            EraseValueTree(tree, _Al, *(std.mv**)((byte*)_Rootnode + 8));
            std.mv* node = _Rootnode;
            _Rootnode = *(std.mv**)_Rootnode;
            bzo(_Al, node);
        }
    }

    internal static unsafe std.nk* ForwardArgsVector(std.nk* _Val)
    {
        return _Val;
    }

    internal static unsafe Json.PathArgument* ForwardPathArgument(Json.PathArgument* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.PathArgument* MovePathArgument(Json.PathArgument* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.PathArgument* UnfancyPathArgument(Json.PathArgument* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe Json.PathArgument* AddressOfPathArgument(Json.PathArgument* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The allocator is ignored; btn builds the argument at _Ptr from source.
    /// </summary>
    internal static unsafe void ConstructPathArgumentAt(std.nb* allocator, Json.PathArgument* _Ptr, Json.PathArgument* source)
    {
        btn(_Ptr, source);
    }

    internal static unsafe std.nf* InitPathArgumentVector(std.nf* storage, std._Zero_then_variadic_args_t tag)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    internal static unsafe std.nm* ForwardPathVector(std.nm* _Val)
    {
        return _Val;
    }

    internal static unsafe Json.PathArgument** ForwardPathArgumentPointer(Json.PathArgument** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.PathArgument** MovePathArgumentPointer(Json.PathArgument** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.PathArgument** UnfancyPathArgumentPointer(Json.PathArgument** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Copies the pointer value itself; nothing it points to is duplicated.
    /// </summary>
    internal static unsafe void ConstructPathArgumentPointerAt(std.nc* allocator, Json.PathArgument** _Ptr, Json.PathArgument** source)
    {
        *_Ptr = *source;
    }

    internal static unsafe std.ng* InitPathPointerVector(std.ng* storage, std._Zero_then_variadic_args_t tag)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    internal static unsafe std.mq* ForwardMapEntry(std.mq* _Val)
    {
        return _Val;
    }

    internal static unsafe std.mw* ForwardMapTree(std.mw* _Val)
    {
        return _Val;
    }

    internal static unsafe std.mw* MoveMapTree(std.mw* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Zeroes the two 4-byte words at offsets 0 and 4 and ignores the comparer and both tags.
    /// </summary>
    internal static unsafe std.no* InitMapCompressedPair(std.no* pair, std._One_then_variadic_args_t tag, std.mz* _Val1, std._Zero_then_variadic_args_t* innerTag)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    /// <summary>
    /// 178956970 is the largest count whose 24-byte total fits in 32 bits: 178956970 × 24 =
    /// 4294967280, while one more would give 4294967304 and wrap. Counts above it reach aor()
    /// before the multiply.
    /// </summary>
    internal static uint GetStringArraySize(uint _Count)
    {
        if (_Count > 178956970u)
        {
            aor();
        }
        return _Count * 24u;
    }

    /// <summary>
    /// Allocates one node and points all three links at the node itself. It also sets both flag
    /// bytes at offsets 12 and 13 to 1. EraseValueTree, EraseMapTree and IsLowerBoundMatch test
    /// offset 13 to recognise this head, so an empty tree is just this node.
    /// </summary>
    internal static unsafe std.mv* BuyHeadNode(std.my* _Al)
    {
        std.mv* node = AllocateTreeNodes(_Al, 1u);
        *(std.mv**)node = node;
        *(std.mv**)((byte*)node + 4) = node;
        *(std.mv**)((byte*)node + 8) = node;
        *((sbyte*)node + 12) = 1;
        *((sbyte*)node + 13) = 1;
        return node;
    }

    internal static unsafe void DestroyPathArgumentPointers(Json.PathArgument** _First, Json.PathArgument** _Last, std.nc* _Al)
    {
    }

    internal static unsafe void SwapSByte(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Copies the end pointer at offset 4 over the start pointer at offset 0. That leaves the two
    /// equal, so the tracked range becomes empty and the built elements are handed back to the
    /// caller.
    /// </summary>
    internal static unsafe std.cn* ReleaseStringBackout(std.np* backout)
    {
        std.cn* last = *(std.cn**)((byte*)backout + 4);
        *(std.cn**)backout = last;
        return last;
    }

    /// <summary>
    /// Start and end both begin at _Dest, an empty range, and the allocator is kept at offset 8;
    /// EmplaceStringBackout then advances the end one element at a time.
    /// </summary>
    internal static unsafe std.np* InitStringBackout(std.np* backout, std.cn* _Dest, std.jq* _Al_)
    {
        *(std.cn**)backout = _Dest;
        *(std.cn**)((byte*)backout + 4) = _Dest;
        *(std.jq**)((byte*)backout + 8) = _Al_;
        return backout;
    }

    /// <summary>
    /// Does nothing when the word at offset 4 is zero. Otherwise it passes that word, together with
    /// the int at offset 0, to byq.
    /// </summary>
    internal static unsafe void FreeBuffer(std.nq* owner)
    {
        uint buffer = *(uint*)((byte*)owner + 4);
        if (buffer != 0u)
        {
            byq(buffer, *(int*)owner);
        }
    }

    /// <summary>
    /// Zeroing offset 4 makes a later FreeBuffer skip its byq call.
    /// </summary>
    internal static unsafe void ResetBuffer(std.nq* owner)
    {
        *(int*)((byte*)owner + 4) = 0;
    }

    /// <summary>
    /// Takes the node out and nulls the slot, so a later FreeHeldNode finds null and deletes
    /// nothing.
    /// </summary>
    internal static unsafe std.mv* ReleaseNodeHolder(std.ns* holder)
    {
        std.mv* node = *(std.mv**)((byte*)holder + 4);
        *(std.mv**)((byte*)holder + 4) = null;
        return node;
    }

    /// <summary>
    /// Any nonzero byte at offset 4 counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SentryIsOk(std.dd.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    internal static unsafe std.lh* InitVector(std.lh* storage)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    /// <summary>
    /// Capacity is the byte span from offset 0 to offset 8 divided by 24. It grows by half again,
    /// e.g. capacity 10 gives 15, so a request of 12 gets 15 and a request of 20 gets 20. When
    /// adding the half would pass 178956970, the requested size is returned unchanged.
    /// </summary>
    internal static unsafe uint CalculateStringVectorGrowth(std.ir* vector, uint _Newsize)
    {
        uint oldCapacity = (uint)((*(int*)((byte*)vector + 8) - *(int*)vector) / 24);
        uint half = oldCapacity >> 1;
        if (oldCapacity > 178956970u - half)
        {
            return _Newsize;
        }
        uint geometric = half + oldCapacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    /// <summary>
    /// The vector itself is reinterpreted as the allocator, and bzr's returned pointer is passed
    /// straight back.
    /// </summary>
    internal static unsafe std.cn* MoveStrings(std.ir* vector, std.cn* _First, std.cn* _Last, std.cn* _Dest)
    {
        return bzr(_First, _Last, _Dest, (std.jq*)vector);
    }

    internal static unsafe std.jq* GetStringAllocator(std.jq* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Only the first 4 bytes of source are copied into target.
    /// </summary>
    internal static unsafe std.ne* CopyIterator(std.me* source, std.ne* target)
    {
        *(int*)target = *(int*)source;
        return target;
    }

    /// <summary>
    /// The comparer argument is not read; the ordering comes entirely from bqq.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(std.mz* comparer, Json.Value.CZString* _Left, Json.Value.CZString* _Right)
    {
        return bqq(_Left, _Right);
    }

    /// <summary>
    /// The comparer is taken to live at the map's own address, so the same pointer is returned
    /// reinterpreted.
    /// </summary>
    internal static unsafe std.mz* GetMapComparer(std.mi* map)
    {
        return (std.mz*)map;
    }

    /// <summary>
    /// 89478485 is the value GetMapMaxSize returns. asr() is called only when the count word at
    /// offset 4 equals it exactly.
    /// </summary>
    internal static unsafe void CheckMapSize(std.mi* map)
    {
        if (89478485 == *(int*)((byte*)map + 4))
        {
            asr();
        }
    }

    internal static unsafe std.mz* GetComparer(std.mi* map, std.mz* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// Copies the map's first word, the same word CopyTreeNode reads as a node pointer, into the
    /// iterator.
    /// </summary>
    internal static unsafe std.mg* GetMapIterator(std.mi* map, std.mg* iterator)
    {
        *(int*)iterator = *(int*)map;
        return iterator;
    }

    /// <summary>
    /// The limit 89478485 keeps the 48-byte total within a uint: 89478485 × 48 = 4294967280. Larger
    /// counts reach aor() before the multiply.
    /// </summary>
    internal static unsafe std.mv* AllocateTreeNodes(std.my* allocator, uint _Count)
    {
        if (_Count > 89478485u)
        {
            aor();
        }
        uint byteCount = _Count * 48u;
        void* memory;
        // Requests of 4096 bytes or more go through AllocateAligned and smaller ones through @new. A count of
        // 0 yields null with no allocation. A single 48-byte node therefore always comes from
        // @new, which matches the sized delete in FreeHeldNode and FreeTreeNode.
        if (byteCount >= 4096u)
        {
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (std.mv*)memory;
    }

    internal static unsafe std.nk* InitArgsVector(std.nk* storage)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    /// <summary>
    /// Shifting the byte span right by 5 divides it by the 32-byte element size. Growth follows the
    /// same 1.5x rule as CalculateStringVectorGrowth, with a limit of 134217727.
    /// </summary>
    internal static unsafe uint CalculatePathVectorGrowth(std.mu* vector, uint _Newsize)
    {
        uint oldCapacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 5);
        uint half = oldCapacity >> 1;
        if (oldCapacity > 134217727u - half)
        {
            return _Newsize;
        }
        uint geometric = half + oldCapacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    internal static unsafe void MovePathArguments(std.mu* vector, Json.PathArgument* _First, Json.PathArgument* _Last, Json.PathArgument* _Dest)
    {
        cdk(_First, _Last, _Dest, (std.nb*)vector);
    }

    /// <summary>
    /// Unlike MovePathArguments, this returns cdk's result to the caller.
    /// </summary>
    internal static unsafe Json.PathArgument* MovePathArgumentsRange(std.mu* vector, Json.PathArgument* _First, Json.PathArgument* _Last, Json.PathArgument* _Dest)
    {
        return cdk(_First, _Last, _Dest, (std.nb*)vector);
    }

    /// <summary>
    /// Matches the count limit in AllocatePathArguments, so any size reported here can be
    /// allocated.
    /// </summary>
    internal static unsafe uint GetPathVectorMaxSize(std.mu* vector)
    {
        return 134217727u;
    }

    /// <summary>
    /// 134217727 × 32 = 4294967264, the largest 32-byte total that fits in a uint. Routing by size
    /// matches AllocateTreeNodes.
    /// </summary>
    internal static unsafe Json.PathArgument* AllocatePathArguments(std.nb* allocator, uint _Count)
    {
        if (_Count > 134217727u)
        {
            aor();
        }
        uint byteCount = _Count * 32u;
        void* memory;
        if (byteCount >= 4096u)
        {
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (Json.PathArgument*)memory;
    }

    internal static unsafe std.nb* GetPathArgumentAllocator(std.nb* allocator)
    {
        return allocator;
    }

    internal static unsafe std.nm* InitPathVector(std.nm* storage)
    {
        *(int*)storage = 0;
        *(int*)((byte*)storage + 4) = 0;
        *(int*)((byte*)storage + 8) = 0;
        return storage;
    }

    /// <summary>
    /// Shifting right by 2 counts 4-byte pointers. The limit is 1073741823, and the growth rule
    /// matches the other vectors.
    /// </summary>
    internal static unsafe uint CalculatePathPointerGrowth(std.mr* vector, uint _Newsize)
    {
        uint oldCapacity = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
        uint half = oldCapacity >> 1;
        if (oldCapacity > 1073741823u - half)
        {
            return _Newsize;
        }
        uint geometric = half + oldCapacity;
        return geometric >= _Newsize ? geometric : _Newsize;
    }

    /// <summary>
    /// memmove copes with overlapping source and destination. Its length is the byte difference of
    /// the two pointers, so an empty range moves nothing.
    /// </summary>
    internal static unsafe void MovePathPointers(std.mr* vector, Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest)
    {
        memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First));
    }

    /// <summary>
    /// The returned end is the destination plus whole 4-byte slots; 12 bytes moved returns _Dest +
    /// 12.
    /// </summary>
    internal static unsafe Json.PathArgument** MovePathPointersRange(std.mr* vector, Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest)
    {
        int byteCount = (int)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, (uint)byteCount);
        return (Json.PathArgument**)((byte*)_Dest + (byteCount >> 2) * 4);
    }

    internal static unsafe uint GetPathPointerVectorMaxSize(std.mr* vector)
    {
        return 1073741823u;
    }

    /// <summary>
    /// 1073741823 × 4 = 4294967292, the largest 4-byte total that fits in a uint.
    /// </summary>
    internal static unsafe Json.PathArgument** AllocatePathPointers(std.nc* allocator, uint _Count)
    {
        if (_Count > 1073741823u)
        {
            aor();
        }
        uint byteCount = _Count * 4u;
        void* memory;
        if (byteCount >= 4096u)
        {
            memory = AllocateAligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            memory = @new(byteCount);
        }
        else
        {
            memory = null;
        }
        return (Json.PathArgument**)memory;
    }

    internal static unsafe std.nc* GetPathPointerAllocator(std.nc* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Measures _Ptr up to its terminating zero, e.g. "abc" gives 3. When the capacity at offset 20
    /// is below 16, the characters sit inline at offset 0. Otherwise offset 0 holds a pointer to
    /// them. A size at offset 16 different from the measured length fails at once, and bytes are
    /// then compared as unsigned values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(std.cn* text, sbyte* _Ptr)
    {
        sbyte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do
            {
                end++;
            } while (*end != 0);
        }
        int length = (int)(end - _Ptr);
        sbyte* data = (sbyte*)text;
        if (*(uint*)((byte*)text + 20) >= 16u)
        {
            data = *(sbyte**)text;
        }
        uint size = *(uint*)((byte*)text + 16);
        if ((int)size != length)
        {
            return false;
        }
        for (uint index = 0u; index < size; index++)
        {
            if ((byte)data[index] != (byte)_Ptr[index])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Reinterprets the holder and frees any node still held, through FreeHeldNode.
    /// </summary>
    internal static unsafe void DestroyNodeHolder(std.nt* holder)
    {
        FreeHeldNode((std.ns*)holder);
    }

    /// <summary>
    /// A null slot means the node was released or never allocated, so nothing is deleted. The size
    /// 48 matches the single-node allocation in AllocateHeldNode.
    /// </summary>
    internal static unsafe void FreeHeldNode(std.ns* holder)
    {
        std.mv* node = *(std.mv**)((byte*)holder + 4);
        if (node != null)
        {
            delete(node, 48u);
        }
    }

    internal static unsafe std.mz* GetMapPairComparer(std.no* pair)
    {
        return (std.mz*)pair;
    }

    /// <summary>
    /// The same 89478485 is the node allocation limit and the count CheckMapSize tests.
    /// </summary>
    internal static unsafe uint GetMapMaxSize(std.mi* map)
    {
        return 89478485u;
    }

    internal static unsafe std.nb* GetPathVectorAllocator(std.mu* vector)
    {
        return (std.nb*)vector;
    }

    internal static unsafe void MovePathArgumentsTagged(std.mu* vector, Json.PathArgument* _First, Json.PathArgument* _Last, Json.PathArgument* _Dest, std.y tag)
    {
        cdk(_First, _Last, _Dest, (std.nb*)vector);
    }

    /// <summary>
    /// Counts 32-byte elements between offset 0 and offset 8, the same span
    /// CalculatePathVectorGrowth divides.
    /// </summary>
    internal static unsafe uint GetPathVectorSize(std.mu* vector)
    {
        return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 5);
    }

    internal static unsafe uint GetPathAllocatorMaxSize(std.nb* allocator)
    {
        return 134217727u;
    }

    internal static unsafe std.nc* GetPathPointerVectorAllocator(std.mr* vector)
    {
        return (std.nc*)vector;
    }

    internal static unsafe void MovePathPointersTagged(std.mr* vector, Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.y tag)
    {
        memmove((void*)_Dest, (void*)_First, (uint)((byte*)_Last - (byte*)_First));
    }

    internal static unsafe uint GetPathPointerVectorSize(std.mr* vector)
    {
        return (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
    }

    internal static unsafe uint GetPathPointerAllocatorMaxSize(std.nc* allocator)
    {
        return 1073741823u;
    }

    internal static unsafe uint GetNodeAllocatorMaxSize(std.my* allocator)
    {
        return 89478485u;
    }

    internal static unsafe std.nb* GetPathStorageAllocator(std.nf* storage)
    {
        return (std.nb*)storage;
    }

    internal static unsafe std.nc* GetPathPointerStorageAllocator(std.ng* storage)
    {
        return (std.nc*)storage;
    }

    /// <summary>
    /// Zeroes both words; the tag is ignored.
    /// </summary>
    internal static unsafe std.nd* InitNodeAllocatorPair(std.nd* pair, std._Zero_then_variadic_args_t tag)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    internal static unsafe int* ForwardInt32(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe sbyte** ForwardCString(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* ForwardUInt32(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.Value.ValueHolder* ForwardValueHolder(Json.Value.ValueHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.Value.CommentInfo** ForwardCommentInfo(Json.Value.CommentInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Both range comparisons supply a default-constructed predicate. The four-iterator form hands
    /// the second range's end to cdz, and the three-iterator form gives cea only its start.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualRanges(std.mg _First1, std.mg _Last1, std.mg _First2, std.mg _Last2)
    {
        std.mj predicate = default;
        return cdz(_First1, _Last1, _First2, _Last2, predicate);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EqualRangesFrom(std.mg _First1, std.mg _Last1, std.mg _First2)
    {
        std.mk predicate = default;
        return cea(_First1, _Last1, _First2, predicate);
    }

    /// <summary>
    /// The key is taken to sit at the entry's start. EntriesEqual and EntryLess read the value 8
    /// bytes later.
    /// </summary>
    internal static unsafe Json.Value.CZString* GetEntryKey(std.mq* _Val)
    {
        return (Json.Value.CZString*)_Val;
    }

    /// <summary>
    /// Stores the two node pointers side by side at offsets 0 and 4.
    /// </summary>
    internal static unsafe std.nh* MakeNodePair(std.nh* pair, std.mv** _Val1, std.mv** _Val2)
    {
        *(std.mv**)pair = *_Val1;
        *(std.mv**)((byte*)pair + 4) = *_Val2;
        return pair;
    }

    internal static unsafe Json.Value.CZString* ForwardKey(Json.Value.CZString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Json.Value* ForwardValue(Json.Value* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.mq* MoveMapEntry(std.mq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jq* MoveStringAllocator(std.jq* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// True only when _Bound is not the head, whose byte at offset 13 is nonzero. The key at offset
    /// 16 must also not order after _Keyval under bqq. With equal keys, bqq returns false in one
    /// direction and the match holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLowerBoundMatch(std.mi* map, std.mv* _Bound, Json.Value.CZString* _Keyval)
    {
        return *((sbyte*)_Bound + 13) == 0 && !bqq(_Keyval, (Json.Value.CZString*)((byte*)_Bound + 16));
    }

    /// <summary>
    /// The node pointer goes to offset 0 and the bool is copied as a single byte to offset 4;
    /// MakeInsertResultPair writes the same layout.
    /// </summary>
    internal static unsafe std.ni* MakeInsertResult(std.ni* result, std.mv** _Val1, bool* _Val2)
    {
        *(std.mv**)result = *_Val1;
        *((byte*)result + 4) = *(byte*)_Val2;
        return result;
    }

    internal static unsafe Json.Value.CZString* MoveKey(Json.Value.CZString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.nv* InitKeyTuple(std.nv* tuple, Json.Value.CZString* key)
    {
        *(Json.Value.CZString**)tuple = key;
        return tuple;
    }

    internal static unsafe std.ie* ForwardEmptyTuple(std.ie* tuple)
    {
        return tuple;
    }

    internal static unsafe std.ni* MakeInsertResultPair(std.ni* result, std.mv** _Val1, bool* _Val2)
    {
        *(std.mv**)result = *_Val1;
        *((byte*)result + 4) = *(byte*)_Val2;
        return result;
    }

    internal static unsafe std.my* ForwardNodeAllocator(std.my* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.no* InitMapCompressedPairWithAllocator(std.no* pair, std._One_then_variadic_args_t tag, std.mz* _Val1, std._One_then_variadic_args_t* innerTag, std.my* allocator)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    /// <summary>
    /// Returns the value replaced, so the caller can still reach the old node.
    /// </summary>
    internal static unsafe std.mv* ExchangeNode(std.mv** _Val, std.mv** _New_val)
    {
        std.mv* old = *_Val;
        *_Val = *_New_val;
        return old;
    }

    internal static unsafe void VerifyIteratorRange(std.mg* _First, std.mg* _Last)
    {
    }

    internal static unsafe std.mg* ForwardMapIterator(std.mg* _It)
    {
        return _It;
    }

    internal static unsafe void FreeTreeNode(std.my* _Al, std.mv* _Ptr)
    {
        delete((void*)_Ptr, 48u);
    }

    internal static unsafe std.mz* ForwardMapComparer(std.mz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructNodePointer(std.mv** _Obj, std.mv** source)
    {
        *_Obj = *source;
    }

    internal static unsafe std.cn* UnfancyString(std.cn* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// dak constructs at the current end, and only afterwards does the end move forward 24 bytes.
    /// The range tracked by the backout therefore covers fully built elements only.
    /// </summary>
    internal static unsafe void EmplaceStringBackout(std.np* backout, std.cn* source)
    {
        std.cn* last = *(std.cn**)((byte*)backout + 4);
        dak(last, source);
        *(std.cn**)((byte*)backout + 4) = (std.cn*)((byte*)last + 24);
    }

    internal static unsafe sbyte* ForwardChars(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyNodePointer(std.mv** _Obj)
    {
    }

    /// <summary>
    /// Same exchange as ExchangeNode, with the incoming value read through an untyped pointer.
    /// </summary>
    internal static unsafe std.mv* ExchangeNodeWithPointer(std.mv** _Val, void** _New_val)
    {
        std.mv* old = *_Val;
        *_Val = (std.mv*)*_New_val;
        return old;
    }

    /// <summary>
    /// Same overflow bound as AllocateTreeNodes: 89478485 × 48 = 4294967280.
    /// </summary>
    internal static uint GetNodeArraySize(uint _Count)
    {
        if (_Count > 89478485u)
        {
            aor();
        }
        return _Count * 48u;
    }

    /// <summary>
    /// The allocator is ignored. The returned end is rounded to whole 4-byte slots, as in
    /// MovePathPointersRange.
    /// </summary>
    internal static unsafe Json.PathArgument** CopyPathPointers(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest, std.nc* _Al)
    {
        int byteCount = (int)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, (uint)byteCount);
        return (Json.PathArgument**)((byte*)_Dest + (byteCount >> 2) * 4);
    }

    /// <summary>
    /// Sizes are compared first, so two empty texts are equal without reading either pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TextEquals(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
    {
        if (_Left_size != _Right_size)
        {
            return false;
        }
        for (uint index = 0u; index < _Left_size; index++)
        {
            if ((byte)_Left[index] != (byte)_Right[index])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Sets start equal to end, as ReleaseStringBackout does, and returns that end.
    /// </summary>
    internal static unsafe Json.PathArgument* ReleasePathBackout(std.nw* backout)
    {
        Json.PathArgument* last = *(Json.PathArgument**)((byte*)backout + 4);
        *(Json.PathArgument**)backout = last;
        return last;
    }

    internal static unsafe std.nw* InitPathBackout(std.nw* backout, Json.PathArgument* _Dest, std.nb* _Al_)
    {
        *(Json.PathArgument**)backout = _Dest;
        *(Json.PathArgument**)((byte*)backout + 4) = _Dest;
        *(std.nb**)((byte*)backout + 8) = _Al_;
        return backout;
    }

    /// <summary>
    /// Zeroes the two words at offsets 0 and 4.
    /// </summary>
    internal static unsafe std.mw* InitTreeValue(std.mw* tree)
    {
        *(int*)tree = 0;
        *(int*)((byte*)tree + 4) = 0;
        return tree;
    }

    internal static unsafe std.my* GetNodeAllocator(std.my* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// The slot is nulled before allocating, and the allocator comes from offset 0 as set by
    /// InitNodeHolder. FreeHeldNode deletes whatever AllocateTreeNodes returns here.
    /// </summary>
    internal static unsafe void AllocateHeldNode(std.ns* holder)
    {
        *(std.mv**)((byte*)holder + 4) = null;
        *(std.mv**)((byte*)holder + 4) = AllocateTreeNodes(*(std.my**)holder, 1u);
    }

    /// <summary>
    /// Starts with no node, so FreeHeldNode on a fresh holder deletes nothing.
    /// </summary>
    internal static unsafe std.ns* InitNodeHolder(std.ns* holder, std.my* _Al_)
    {
        *(std.my**)holder = _Al_;
        *(std.mv**)((byte*)holder + 4) = null;
        return holder;
    }

    internal static unsafe std.nd* InitNodeAllocatorPairWithAllocator(std.nd* pair, std._One_then_variadic_args_t tag, std.my* _Val1)
    {
        *(int*)pair = 0;
        *(int*)((byte*)pair + 4) = 0;
        return pair;
    }

    internal static unsafe std.mv** ForwardNodePointer(std.mv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.mv** MoveNodePointer(std.mv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.nv* InitKeyTupleFromArgument(std.nv* tuple, Json.Value.CZString* _This_arg)
    {
        *(Json.Value.CZString**)tuple = _This_arg;
        return tuple;
    }

    internal static unsafe std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.nv* ForwardKeyTuple(std.nv* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ie* MoveEmptyTuple(std.ie* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructNodeReference(std.mv** _Obj, std.mv** source)
    {
        *_Obj = *source;
    }

    internal static unsafe std.mv** AddressOfNodePointer(std.mv** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.mz* MoveMapComparer(std.mz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._One_then_variadic_args_t* ForwardAllocatorTag(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.mv** UnwrapNodePointer(std.mv** _Val)
    {
        return _Val;
    }

    internal static unsafe Json.PathArgument* UnwrapPathArgument(Json.PathArgument* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe Json.PathArgument** UnwrapPathArgumentPointer(Json.PathArgument** _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Unlike CopyPathPointers, the end is the destination plus the exact byte count, with no
    /// rounding.
    /// </summary>
    internal static unsafe Json.PathArgument** CopyPathPointersRange(Json.PathArgument** _First, Json.PathArgument** _Last, Json.PathArgument** _Dest)
    {
        uint byteCount = (uint)((byte*)_Last - (byte*)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (Json.PathArgument**)((byte*)_Dest + (int)byteCount);
    }

    internal static unsafe Json.Value.CZString* GetConstEntryKey(std.mq* _Val)
    {
        return (Json.Value.CZString*)_Val;
    }

    /// <summary>
    /// The iterator's first word is a node pointer, and the entry begins 16 bytes into the node.
    /// IsLowerBoundMatch reads a key at the same offset.
    /// </summary>
    internal static unsafe std.mq* GetIteratorEntry(std.mg* iterator)
    {
        return (std.mq*)(*(byte**)iterator + 16);
    }

    internal static std.mj PassEntryPredicate(std.mj _Val)
    {
        return _Val;
    }

    internal static unsafe std.mg* UnwrapMapIterator(std.mg* _It, std._Distance_unknown tag)
    {
        return _It;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareEntriesEqual(std.mk* predicate, std.mq* _Left, std.mq* _Right)
    {
        return EntriesEqual(_Left, _Right);
    }

    internal static unsafe std.nv* InitKeyTupleExact(std.nv* tuple, std._Exact_args_t tag, Json.Value.CZString* _This_arg)
    {
        *(Json.Value.CZString**)tuple = _This_arg;
        return tuple;
    }

    /// <summary>
    /// The tags are ignored. The map is used as the allocator and its first word as the node handed
    /// to cft.
    /// </summary>
    internal static unsafe std.mv* CopyTreeNodeTagged(std.mi* map, std.mq* _Val, std.mi._Copy_tag copyTag, std.bs categoryTag)
    {
        return cft((std.my*)map, *(std.mv**)map, _Val);
    }

    /// <summary>
    /// Same walk as EraseValueTree: it recurses through offset 8, loops through offset 0 and stops
    /// at a nonzero byte at offset 13.
    /// </summary>
    internal static unsafe void EraseMapTree(std.mw* tree, std.my* _Al, std.mv* _Rootnode)
    {
        while (*((sbyte*)_Rootnode + 13) == 0)
        {
            EraseMapTree(tree, _Al, *(std.mv**)((byte*)_Rootnode + 8));
            std.mv* node = _Rootnode;
            _Rootnode = *(std.mv**)_Rootnode;
            bzo(_Al, node);
        }
    }

    /// <summary>
    /// Keys are compared by bqr first, and values at offset 8 are passed to brk only when the keys
    /// match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntriesEqual(std.mq* _Left, std.mq* _Right)
    {
        return bqr((Json.Value.CZString*)_Left, (Json.Value.CZString*)_Right)
            && brk((Json.Value*)((byte*)_Left + 8), (Json.Value*)((byte*)_Right + 8));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareEntriesLess(std.mj* predicate, std.mq* _Left, std.mq* _Right)
    {
        return EntryLess(_Left, _Right);
    }

    internal static unsafe std.ie* InitEmptyTuple(std.ie* tuple, std._Exact_args_t tag)
    {
        return tuple;
    }

    internal static unsafe std.nz* InitKeyReference(std.nz* reference, Json.Value.CZString* _Arg)
    {
        *(Json.Value.CZString**)reference = _Arg;
        return reference;
    }

    internal static unsafe std.mv* CopyTreeNode(std.mi* map, std.mq* entry)
    {
        return cft((std.my*)map, *(std.mv**)map, entry);
    }

    /// <summary>
    /// True when bqq orders the left key first. When neither key orders before the other, the
    /// result is brg on the two values at offset 8. When the right key orders first, the result is
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EntryLess(std.mq* _Left, std.mq* _Right)
    {
        if (!bqq((Json.Value.CZString*)_Left, (Json.Value.CZString*)_Right))
        {
            if (bqq((Json.Value.CZString*)_Right, (Json.Value.CZString*)_Left) || !brg((Json.Value*)((byte*)_Left + 8), (Json.Value*)((byte*)_Right + 8)))
            {
                return false;
            }
        }
        return true;
    }

    internal static unsafe std.nv* MoveKeyTuple(std.nv* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the key pointer stored at the tuple's first word, as written by the InitKeyTuple
    /// helpers.
    /// </summary>
    internal static unsafe Json.Value.CZString* GetTupleKey(std.nv* _Tuple)
    {
        return *(Json.Value.CZString**)_Tuple;
    }

    internal static unsafe sbyte* strstr(sbyte* _String, sbyte* _SubString)
    {
        return dch(_String, _SubString);
    }

    internal static unsafe std.ios_base* SetHex(std.ios_base* _Iosbase)
    {
        cyx(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    internal static unsafe std.ios_base* SetUppercase(std.ios_base* _Iosbase)
    {
        cyx(_Iosbase, 4);
        return _Iosbase;
    }

    /// <summary>
    /// Adding 255 in a byte subtracts 1, so 0 wraps to 255 and fails. Values 1 through 31 map to 0
    /// through 30 and pass, while 32 maps to 31 and fails. Negative sbyte values map to 127 or
    /// above and fail.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsControlCharacter(sbyte ch)
    {
        return (byte)(ch + 255) <= 30u;
    }
}
