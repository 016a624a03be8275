// Stand-in for StrangeIoC, which no package registry serves: a small working replacement with
// only the members that the game's commands and its start call, written from those callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

/// <summary>
/// Marks a property that the context fills: with the value bound under the name, or else with
/// the one instance bound to the property's type.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute {
	public readonly object name;

	public Inject() {}

	public Inject(object name) {
		this.name = name;
	}
}

namespace strange.extensions.context.api {
	public enum ContextKeys {
		CONTEXT_VIEW,
		CONTEXT_DISPATCHER
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.api {
	public interface IEvent {
		object type { get; }
		object data { get; }
	}

	public interface IEventDispatcher {
		void Dispatch(object type);
		void Dispatch(object type, object data);
		void AddListener(object type, Action<IEvent> callback);
	}
}

namespace strange.extensions.command.api {}
namespace strange.extensions.mediation.api {}

namespace strange.extensions.command.impl {
	public abstract class EventCommand {
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public IEvent evt { get; set; }

		public abstract void Execute();
	}
}

namespace strange.extensions.context.impl {
	/// <summary>
	/// Holds one instance for each bound type and name, and is the dispatcher: each dispatch
	/// reaches the event's listeners, then a new command of the event's binding, filled and run.
	/// </summary>
	public class Context : IEventDispatcher {
		class Event : IEvent {
			public object type { get; set; }
			public object data { get; set; }
		}

		readonly Dictionary<object, object> bindings = new Dictionary<object, object>();
		readonly Dictionary<object, Type> commands = new Dictionary<object, Type>();
		readonly Dictionary<object, List<Action<IEvent>>> listeners = new Dictionary<object, List<Action<IEvent>>>();

		public Context(MonoBehaviour view) {
			bindings[ContextKeys.CONTEXT_VIEW] = view.gameObject;
			bindings[ContextKeys.CONTEXT_DISPATCHER] = this;
		}

		public T GetInstance<T>() {
			return (T)bindings[typeof(T)];
		}

		protected void Bind<T, TClass>() where TClass : T, new() {
			bindings[typeof(T)] = new TClass();
		}

		protected void BindCommand<TCommand>(object type) where TCommand : EventCommand {
			commands[type] = typeof(TCommand);
		}

		public void AddListener(object type, Action<IEvent> callback) {
			if (!listeners.ContainsKey(type)) {
				listeners[type] = new List<Action<IEvent>>();
			}
			listeners[type].Add(callback);
		}

		public void Dispatch(object type) {
			Dispatch(type, null);
		}

		public void Dispatch(object type, object data) {
			Event evt = new Event { type = type, data = data };
			if (listeners.TryGetValue(type, out List<Action<IEvent>> callbacks)) {
				foreach (Action<IEvent> callback in callbacks.ToArray()) {
					callback(evt);
				}
			}
			if (commands.TryGetValue(type, out Type commandType)) {
				EventCommand command = (EventCommand)Activator.CreateInstance(commandType);
				foreach (PropertyInfo property in commandType.GetProperties()) {
					Inject inject = property.GetCustomAttribute<Inject>();
					if (inject != null) {
						property.SetValue(command, bindings[inject.name ?? property.PropertyType]);
					}
				}
				command.evt = evt;
				command.Execute();
			}
		}
	}
}
