/*
 * Walks a tree depth-first in pre-order and lazily yields every descendant of the source, but not
 * the source itself, using a stack of enumerators instead of recursion.
 */
using PELSANIA.Xml.Schema.Interface;
using System.Collections.Generic;
using System.Linq;

namespace PELSANIA.Xml.Schema
{
    public static class TreeNodeExtensions
    {
        public static IEnumerable<TSource> Flatten<TSource>(this ITreeNode<TSource> source) where TSource : ITreeNode<TSource>
        {
            var stack = new Stack<IEnumerator<TSource>>();
            stack.Push(source.Items.GetEnumerator());
            
            while (stack.Any())
            {
                var enumerator = stack.Pop();
                while (enumerator.MoveNext())
                {
                    yield return enumerator.Current;
                    if (enumerator.Current.Items.Any())
                    {
                        // Pushing the parent's enumerator back before the child's lets the parent
                        // continue with its next sibling once the child's items run out.
                        stack.Push(enumerator);
                        stack.Push(enumerator.Current.Items.GetEnumerator());
                        break;
                    }
                }
            }
        }
    }
}
